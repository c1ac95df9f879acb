/*
 * An empty GML object type with no data of its own.
 */
namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlPos : GmlObject
    {
    }
}
