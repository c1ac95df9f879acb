using System;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds the coordinates for a specific Coordinate Reference System.
    /// This class is not thread safe.
    /// </summary>
    public class WmsBoundingBox
    {
        /// <summary>
        /// Gets a specific CRS.
        /// </summary>
        public Uri CRS { get; private set; }

        /// <summary>
        /// Gets the minimum x coordinate.
        /// </summary>
        public double MinX { get; private set; }

        /// <summary>
        /// Gets the minimum y coordinate
        /// </summary>
        public double MinY { get; private set; }

        /// <summary>
        /// Gets the maximum x coordinate.
        /// </summary>
        public double MaxX { get; private set; }

        /// <summary>
        /// Gets the maximum y coordinate.
        /// </summary>
        public double MaxY { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsBoundingBox class.
        /// </summary>
        /// <param name="crs">Specifies a CRS.</param>
        /// <param name="minX">Specifies a minimum x value.</param>
        /// <param name="minY">Specifies a minimum y value.</param>
        /// <param name="maxX">Specifies a maximum x value.</param>
        /// <param name="maxY">Specifies a maximum y value.</param>
        public WmsBoundingBox(Uri crs,
							double minX,
							double minY,
							double maxX,
							double maxY)
        {
            // Each box pairs its coordinates with this CRS, so the min and max values are only
            // meaningful in that system.
            CRS = crs;
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            // The min and max values are stored as given, without any ordering check.
            MaxY = maxY;
        }
    }
}
