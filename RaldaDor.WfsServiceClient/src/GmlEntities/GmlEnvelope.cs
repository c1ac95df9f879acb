/*
 * An immutable bounding box made of lower and upper corner positions and the reference-system
 * group they use. SpatialBBOX reads all three to write a filter envelope.
 */
namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlEnvelope : GmlObject
    {
        public GmlSRSReferenceGroup SRSReferenceGroup { get; private set; }

        public GmlDirectPosition LowerCorner { get; private set; }

        public GmlDirectPosition UpperCorner { get; private set; }
        
        public GmlEnvelope(GmlDirectPosition lowerCorner, GmlDirectPosition upperCorner, GmlSRSReferenceGroup srsReferenceGroup)
        {
            SRSReferenceGroup = srsReferenceGroup;
            LowerCorner = lowerCorner;
            UpperCorner = upperCorner;
        }
    }
}
