/*
 * Plain holders for coordinates. GeometricPoint keeps a dimension count with X, Y and Z, and
 * GeometricPoints groups such points under one SRS dimension. Nothing here checks the values or
 * ties a point's Dimension to SRSDimension.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.Geometrics
{
    public class GeometricPoint
    {
        public int Dimension
        {
            get;
            private set;
        }

        public double X
        {
            get;
            private set;
        }

        public double Y
        {
            get;
            private set;
        }

        public double Z
        {
            get;
            private set;
        }

        public GeometricPoint(int dimension,
            double x, double y, double z)
        {
            Dimension = dimension;
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class GeometricPoints
    {
        public int SRSDimension
        {
            get;
            private set;
        }

        public List<GeometricPoint> Items
        {
            get;
            private set;
        }

        public GeometricPoints(int srsDimension, List<GeometricPoint> points)
        {
            SRSDimension = srsDimension;
            // The caller's list is stored by reference, so later changes to it show through Items.
            Items = points;
        }
    }
}
