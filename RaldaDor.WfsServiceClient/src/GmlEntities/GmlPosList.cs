/*
 * An empty type with no members. Unlike the other GML entities, it does not derive from GmlObject.
 */
namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlPosList
    {
    }
}
