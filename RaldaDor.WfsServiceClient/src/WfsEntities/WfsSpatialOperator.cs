/*
 * Lists spatial operator names, from a bounding-box test to the distance tests Beyond and DWithin.
 */
namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public enum WfsSpatialOperator
    {
        BBOX,
        Equals,
        Disjoint,
        Intersects,
        Touches,
        Crosses,
        Within,
        Contains,
        Overlaps,
        Beyond,
        DWithin
    }
}
