/*
 * Holds an envelope as a CRS name plus lower and upper corner positions from the GML library, all
 * fixed by the constructor.
 */
using RaldaDor.GmlLib.GmlEntities;

namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsLonLatEnvelope
    {
        public string SRSName { get; private set; }

        public GmlDirectPosition LowerCorner { get; private set; }

        public GmlDirectPosition UpperCorner { get; private set; }

        public WcsLonLatEnvelope(string sRSName, GmlDirectPosition lowerCorner, GmlDirectPosition upperCorner)
        {
            SRSName = sRSName;
            LowerCorner = lowerCorner;
            UpperCorner = upperCorner;
        }
    }
}
