/*
 * Holds the GML grid of a spatial domain; the grid may be null.
 */
using RaldaDor.GmlLib.GmlEntities;

namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsSpatialDomain
    {
        public GmlGrid Grid { get; private set; }

        public WcsSpatialDomain(GmlGrid grid)
        {
            Grid = grid;
        }
    }
}
