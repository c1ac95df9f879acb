/*
 * Empty base type for surface geometries such as GmlPolygon.
 */
namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlSurface : GmlGeometric
    {
    }
}
