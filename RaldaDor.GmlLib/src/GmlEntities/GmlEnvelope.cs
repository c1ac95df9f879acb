/*
 * A bounding box made of lower and upper corner positions and an envelope-level reference group.
 * GmlBuilder leaves any of the three null when its element or attributes are absent.
 */
namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlEnvelope : GmlObject
    {
        public GmlSRSReferenceGroup SRSReferenceGroup { get; private set; }
        public GmlDirectPosition LowerCorner { get; private set; }
        public GmlDirectPosition UpperCorner { get; private set; }

        public GmlEnvelope(GmlDirectPosition lowerCorner, GmlDirectPosition upperCorner, GmlSRSReferenceGroup sRSReferenceGroup)
        {
            SRSReferenceGroup = sRSReferenceGroup;
            LowerCorner = lowerCorner;
            UpperCorner = upperCorner;
        }
    }
}
