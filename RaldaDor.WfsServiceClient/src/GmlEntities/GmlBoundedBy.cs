/*
 * Holds the bounding box of a GML feature in one of four forms: envelope, coord, pos or
 * coordinates. Each constructor fills exactly one form, and the Has flags show which one is
 * present. The point-style forms carry a separate reference-system group, while an envelope
 * carries its own. The parameterless constructor leaves every form null.
 */
namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlBoundedBy : GmlObject
    {
        /// <summary>
        /// This is a public field rather than a property, so code outside the class can replace it
        /// after construction. The envelope constructor leaves it null.
        /// </summary>
        public GmlSRSReferenceGroup SRSReferenceGroup;
        public GmlEnvelope Envelope { get; private set; }

        public GmlCoord Coord { get; private set; }

        public GmlPos Pos { get; private set; }

        public GmlCoordinates Coordinates { get; private set; }

        public bool HasSRSReferenceGroup { get { return SRSReferenceGroup != null; } }

        public bool HasEnvelope { get { return Envelope != null; } }

        public bool HasCoord { get { return Coord != null; } }

        public bool HasPos { get { return Pos != null; } }

        public bool HasCoordinates { get { return Coordinates != null; } }

        public GmlBoundedBy()
        {
        }

        public GmlBoundedBy(GmlEnvelope envelope)
        {
            Envelope = envelope;
        }

        public GmlBoundedBy(GmlCoord coord, GmlSRSReferenceGroup srsReferenceGroup)
        {
            Coord = coord;
            SRSReferenceGroup = srsReferenceGroup;
        }

        public GmlBoundedBy(GmlPos pos, GmlSRSReferenceGroup srsReferenceGroup)
        {
            Pos = pos;
            SRSReferenceGroup = srsReferenceGroup;
        }

        public GmlBoundedBy(GmlCoordinates coordinates, GmlSRSReferenceGroup srsReferenceGroup)
        {
            Coordinates = coordinates;
            SRSReferenceGroup = srsReferenceGroup;
        }



    }
}
