/*
 * Pairs a set of geometry operands with a set of spatial operators, storing both as given without
 * checks, so either may be null.
 */
namespace RaldaDor.WfsServiceClient.WfsEntities
{
    public class WfsSpatialCapabilitiesType
    {
        public WfsSpatialCapabilitiesType(WfsGeometryOperands geometryOperands,WfsSpatialOperators spatialOperators)
        {
            GeometryOperands = geometryOperands;
            SpatialOperators = spatialOperators;
        }

        public WfsGeometryOperands GeometryOperands
        {
            get;
            private set;
        }

        public WfsSpatialOperators SpatialOperators
        {
            get;
            private set;
        }
    }
}
