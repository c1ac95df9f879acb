/*
 * A mutable 3D point with public x, y and z; the parameterless constructor leaves all three at
 * zero.
 */
namespace Quatania.GenericDatoMgd
{
    public class Point3DMgd : IPoint3DMgd
    {
        public double x { get; set; }

        public double y { get; set; }

        public double z { get; set; }

        public Point3DMgd()
        {
        }

        public Point3DMgd(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
