using RaldaDor.GmlLib.GmlEntities;

namespace RaldaDor.WcsServiceClient.WcsEntities
{
    /// <summary>
    /// Geographic extent of a coverage; SRSName comes from the srsName attribute.
    /// </summary>
    public class WcsLonLatEnvelope
    {
        public string SRSName { get; private set; }

        public GmlDirectPosition Lon { get; private set; }

        public GmlDirectPosition Lat { get; private set; }

        public WcsLonLatEnvelope(string sRSName, GmlDirectPosition lon, GmlDirectPosition lat)
        {
            SRSName = sRSName;
            Lon = lon;
            Lat = lat;
        }
    }
}
