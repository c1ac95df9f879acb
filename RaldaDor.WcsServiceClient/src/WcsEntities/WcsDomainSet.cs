/*
 * Holds the spatial domain of a coverage offering's domain set, set once.
 */
namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsDomainSet
    {
        public WcsSpatialDomain SpatialDomain { get; private set; }

        public WcsDomainSet(WcsSpatialDomain spatialDomain)
        {
            SpatialDomain = spatialDomain;
        }
    }
}
