/*
 * Empty common base for the GML entity types.
 */
namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlObject
    {
        public GmlObject()
        {
        }
    }
}
