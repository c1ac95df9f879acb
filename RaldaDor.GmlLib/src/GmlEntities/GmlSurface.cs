/*
 * Plain surface base for GmlPolygon and for the items of GmlSurfaceMembers.
 */
namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlSurface : GmlGeometric
    {
        public GmlSurface() { }
    }
}
