/*
 * A GML line string: a reference-system name plus its sequence of positions. It is a leaf
 * geometry, so flattening stops here and GetGeometricPoints returns the stored positions directly.
 */
using RaldaDor.WfsServiceClient.Geometrics;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlLineString : GmlGeometric
    {
        public override bool IsLine
        {
            get { return true; }
        }

        public override bool HasGeometricPoints
        {
            get { return true; }
        }

        public string SRSName { get; private set; }

        public GeometricPoints Pos { get; private set; }

        public GmlLineString(string srsName, GeometricPoints pos)
        {
            SRSName = srsName;
            Pos = pos;
        }

        public override GeometricPoints GetGeometricPoints()
        {
            return Pos;
        }
    }
}
