/*
 * Outer boundary of a polygon, wrapping one ring. GetGeometricWithPoints returns the ring itself
 * without checking its HasGeometricPoints, unlike GmlInterior.
 */
using System.Collections.Generic;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlExterior : GmlGeometric
    {
        public GmlRing Ring { get; private set; }

        public GmlExterior(GmlRing ring)
        {
            Ring = ring;
        }

        public override List<GmlGeometric> GetGeometricWithPoints()
        {
            return new List<GmlGeometric>() { Ring };
        }
    }
}
