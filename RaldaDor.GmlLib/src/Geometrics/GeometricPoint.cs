/*
 * Immutable point holding a dimension and X, Y and Z values; the dimension is stored as given and
 * not checked against the coordinates.
 */
namespace RaldaDor.GmlLib.Geometrics
{
    public class GeometricPoint
    {
        public int Dimension { get; private set; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public GeometricPoint(int dimension, double x, double y, double z)
        {
            Dimension = dimension;
            X = x;
            Y = y;
            Z = z;
        }
    }
}
