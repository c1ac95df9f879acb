/*
 * Holds a bounding box as it appears in the service XML. The CRS, dimension and both corners are
 * kept as unparsed strings, so callers must split and convert the coordinate text themselves.
 */
namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public class WfsBoundingBox
    {
        public WfsBoundingBox(string crs, string dimensions,
            string lowerCorner, string upperCorner)
        {
            Crs = crs;
            Dimensions = dimensions;
            LowerCorner = lowerCorner;
            UpperCorner = upperCorner;
        }

        public string Crs
        {
            get;
            private set;
        }

        public string Dimensions
        {
            get;
            private set;
        }

        public string LowerCorner
        {
            get;
            private set;
        }

        public string UpperCorner
        {
            get;
            private set;
        }
    }
}
