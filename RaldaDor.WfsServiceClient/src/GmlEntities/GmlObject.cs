/*
 * Empty common base for all GML entity types.
 */
namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlObject
    {
    }
}
