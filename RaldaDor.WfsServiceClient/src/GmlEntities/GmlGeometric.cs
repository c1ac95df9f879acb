/*
 * Base type for every GML geometry. By default it answers false to every shape test, has no
 * points, yields an empty list of point-bearing children, and returns null points. Leaf shapes
 * override HasGeometricPoints and GetGeometricPoints. Containers override GetGeometricWithPoints
 * so property classes can flatten a tree into leaves.
 */
using RaldaDor.WfsServiceClient.Geometrics;
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlGeometric : GmlObject
    {
        public virtual bool IsLine
        {
            get { return false; }
        }
        public virtual bool IsPoint
        {
            get { return false; }
        }
        public virtual bool IsPolygon
        {
            get { return false; }
        }
        public virtual bool IsMultiSurface
        {
            get { return false; }
        }
        public virtual bool IsRing
        {
            get { return false; }
        }
        public virtual bool HasGeometricPoints
        {
            get { return false; }
        }
        /// <summary>
        /// An empty list means the geometry contributes no leaves when flattened.
        /// </summary>
        public virtual List<GmlGeometric> GetGeometricWithPoints()
        {
            return new List<GmlGeometric>();
        }
        /// <summary>
        /// Callers should check HasGeometricPoints first, because this default returns null.
        /// </summary>
        public virtual GeometricPoints GetGeometricPoints()
        {
            return null;
        }
    }
}
