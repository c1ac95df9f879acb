/*
 * Contract for a 3D point with read-write x, y and z coordinates.
 */
namespace Quatania.GenericDatoMgd
{
    public interface IPoint3DMgd
    {
        double x { get; set; }

        double y { get; set; }

        double z { get; set; }
    }
}
