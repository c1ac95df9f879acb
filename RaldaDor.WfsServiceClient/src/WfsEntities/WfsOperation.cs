/*
 * Names the operations WfsOperationsBuilder parses from capabilities text.
 */
namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public enum WfsOperation
    {
        Insert,
        Update,
        Delete,
        Query,
        Lock,
        GetGmlObject
    }
}
