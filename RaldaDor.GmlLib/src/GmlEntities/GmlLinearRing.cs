/*
 * A ring that holds its points directly, so it reports both IsRing, inherited from GmlRing, and
 * IsLine, and containers return it as-is.
 */
using RaldaDor.GmlLib.Geometrics;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlLinearRing : GmlRing
    {
        public override bool IsLine { get { return true; } }
        public override bool HasGeometricPoints { get { return true; } }
        public GeometricPoints Pos { get; private set; }

        public GmlLinearRing(GeometricPoints pos)
        {
            Pos = pos;
        }

        public override GeometricPoints GetGeometricPoints()
        {
            return Pos;
        }
    }
}
