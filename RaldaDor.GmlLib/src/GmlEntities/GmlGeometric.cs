/*
 * Base of the geometry tree, where every Is* flag and HasGeometricPoints default to false. A node
 * with HasGeometricPoints true gives its coordinates through GetGeometricPoints. Container nodes
 * instead return their point-bearing descendants from GetGeometricWithPoints.
 */
using RaldaDor.GmlLib.Geometrics;
using System.Collections.Generic;

namespace RaldaDor.GmlLib.GmlEntities
{ 
    public class GmlGeometric : GmlObject 
    {
        public virtual bool IsLine { get { return false; } }
        public virtual bool IsPoint { get { return false; } }
        public virtual bool IsPolygon { get { return false; } }
        public virtual bool IsMultiSurface { get { return false; } }
        public virtual bool IsRing { get { return false; } }
        public virtual bool HasGeometricPoints { get { return false; } }

        public virtual List<GmlGeometric> GetGeometricWithPoints()
        {
            return new List<GmlGeometric>();
        }

        public virtual GeometricPoints GetGeometricPoints()
        {
            return null;
        }
    }
}
