namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// Provides the bounding box of a layer in geographic latitude/longitude.
    /// </summary>
    public class WmsEX_GeographicBoundingBox
    {
        /// <summary>
        /// Gets the value of the west most extent of the bounding box.
        /// </summary>
        public double WestBoundLongitude { get; private set; }

        /// <summary>
        /// Gets the value of the east most extent of the bounding box.
        /// </summary>
        public double EastBoundLongitude { get; private set; }

        /// <summary>
        /// Gets the value of the south most extent of the bounding box.
        /// </summary>
        public double SouthBoundLatitude { get; private set; }

        /// <summary>
        /// Gets the value of the north most extent of the bounding box.
        /// </summary>
        public double NorthBoundLatitude { get; private set; }

        /// <summary>
        /// Initializes a new instance of the RaldaDor.WmsServiceClient.WmsEntities.WmsEX_GeographicBoundingBox class.
        /// </summary>
        /// <param name="westBoundLongitude">Specifies the value for the west most extent of the bounding box.</param>
        /// <param name="eastBoundLongitude">Specifies the value for the east most extent of the bounding box.</param>
        /// <param name="southBoundLatitude">Specifies the value for the south most extent of the bounding box.</param>
        /// <param name="northBoundLatitude">Specifies the value for the north most extent of the bounding box.</param>
        public WmsEX_GeographicBoundingBox(double westBoundLongitude, double eastBoundLongitude, double southBoundLatitude,
                                           double northBoundLatitude)
        {
            // Values are stored exactly as given; the constructor does not check that west is less
            // than east or that south is less than north.
            WestBoundLongitude = westBoundLongitude;
            EastBoundLongitude = eastBoundLongitude;
            // South and north are latitudes and west and east are longitudes, so this box has no
            // CRS of its own, unlike WmsBoundingBox.
            SouthBoundLatitude = southBoundLatitude;
            NorthBoundLatitude = northBoundLatitude;
        }
    }
}
