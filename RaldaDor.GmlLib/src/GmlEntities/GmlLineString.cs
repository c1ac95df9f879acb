/*
 * Line geometry whose points sit in one GeometricPoints object; its srsName is plain text rather
 * than a Uri.
 */
using RaldaDor.GmlLib.Geometrics;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlLineString : GmlGeometric
    {
        public override bool IsLine { get { return true; } }
        public override bool HasGeometricPoints { get { return true; } }
        public string SRSName { get; private set; }
        public GeometricPoints Pos { get; private set; }

        public GmlLineString(string srsName, GeometricPoints pos)
        {
            SRSName = srsName;
            Pos = pos;
        }

        /// <summary>
        /// Returns the stored object itself, not a copy.
        /// </summary>
        public override GeometricPoints GetGeometricPoints()
        {
            return Pos;
        }
    }
}
