/*
 * A closed GML ring given as a sequence of positions. It counts as both a line and a ring and is a
 * leaf whose points are the stored positions.
 */
using RaldaDor.WfsServiceClient.Geometrics;

namespace RaldaDor.WfsServiceClient.GmlEntities
{

    public class GmlLinearRing : GmlRing
    {
        public override bool IsLine
        {
            get { return true; }
        }

        public override bool HasGeometricPoints
        {
            get { return true; }
        }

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
