/*
 * Holds a bounds value as one of four alternatives: envelope, coord, pos or coordinates. Each
 * constructor sets exactly one of them, and the matching Has* property reports which one is
 * present. The parameterless constructor leaves all four null.
 */
namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlBoundedBy : GmlObject
    {
        public GmlEnvelope Envelope { get; private set; }
        public GmlCoord Coord { get; private set; }
        public GmlPos Pos { get; private set; }
        public GmlCoordinates Coordinates { get; private set; }
        /// <summary>
        /// This is a public field, so callers can set it after construction. The envelope
        /// constructor leaves it null because the envelope carries its own group.
        /// </summary>
        public GmlSRSReferenceGroup SRSReferenceGroup;
        public bool HasSRSReferenceGroup {  get { return SRSReferenceGroup != null; } }
        public bool HasEnvelope { get { return Envelope != null; } }
        public bool HasCoord { get { return Coord != null; } }
        public bool HasPos { get { return Pos != null; } }
        public bool HasCoordinates { get { return Coordinates != null; } }

        public GmlBoundedBy()
        {
        }

        public GmlBoundedBy(GmlEnvelope envelope)
        {
            this.Envelope = envelope;
        }

        public GmlBoundedBy(GmlCoord coord, GmlSRSReferenceGroup sRSReferenceGroup)
        {
            this.Coord = coord;
            this.SRSReferenceGroup = sRSReferenceGroup;
        }

        public GmlBoundedBy(GmlPos pos, GmlSRSReferenceGroup sRSReferenceGroup)
        {
            this.Pos = pos;
            this.SRSReferenceGroup = sRSReferenceGroup;
        }

        public GmlBoundedBy(GmlCoordinates coordinates, GmlSRSReferenceGroup sRSReferenceGroup)
        {
            this.Coordinates= coordinates;
            this.SRSReferenceGroup = sRSReferenceGroup;
        }
    }
}
