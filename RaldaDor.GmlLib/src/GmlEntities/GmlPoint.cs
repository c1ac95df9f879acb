/*
 * Single-point geometry. IsPoint and HasGeometricPoints are true, so containers hand it back
 * directly, and its coordinate comes out through GetGeometricPoints.
 */
using RaldaDor.GmlLib.Geometrics;
using System.Collections.Generic;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlPoint : GmlGeometric
    {
        public override bool IsPoint {  get { return true; } }
        public override bool HasGeometricPoints { get { return true; } }

        public string SRSName { get; private set; }
        public GeometricPoint Pos { get; private set; }

        public GmlPoint(string srsName, GeometricPoint pos)
        {
            SRSName = srsName;
            Pos = pos;
        }

        /// <summary>
        /// Builds a new one-item GeometricPoints on each call, taking SRSDimension from the point:
        /// a point of dimension 2 gives GeometricPoints(2, [Pos]).
        /// </summary>
        public override GeometricPoints GetGeometricPoints()
        {
            var list = new List<GeometricPoint>();
            list.Add(Pos);

            return new GeometricPoints(Pos.Dimension, list);
        }
    }
}
