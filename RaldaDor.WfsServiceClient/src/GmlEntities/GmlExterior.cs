/*
 * Wraps a polygon's outer ring.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlExterior : GmlGeometric
    {
        public GmlRing Ring { get; private set; }

        public GmlExterior(GmlRing ring)
        {
            Ring = ring;
        }

        /// <summary>
        /// Returns the ring itself without checking HasGeometricPoints.
        /// </summary>
        public override List<GmlGeometric> GetGeometricWithPoints()
        {
            return new List<GmlGeometric>() { Ring };
        }
    }
}
