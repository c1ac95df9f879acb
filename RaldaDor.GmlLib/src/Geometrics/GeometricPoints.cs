/*
 * Points that share one SRS dimension. Items is the caller's own list rather than a copy, so later
 * changes to that list show through.
 */
using System.Collections.Generic;

namespace RaldaDor.GmlLib.Geometrics
{
    public class GeometricPoints
    {
        public int SRSDimension { get; private set; }
        public List<GeometricPoint> Items { get; private set; }

        public GeometricPoints(int sRSDimension, List<GeometricPoint> points)
        {
            SRSDimension = sRSDimension;
            Items = points;
        }
    }
}
