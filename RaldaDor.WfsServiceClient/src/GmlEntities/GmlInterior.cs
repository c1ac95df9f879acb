/*
 * Wraps a polygon's inner ring.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlInterior : GmlGeometric
    {
        public GmlRing Ring { get; private set; }

        public GmlInterior(GmlRing ring)
        {
            Ring = ring;
        }

        /// <summary>
        /// Adds the ring itself when it carries points, otherwise its descendants. GmlLinearRing
        /// always carries points, so for it the list has one entry.
        /// </summary>
        public override List<GmlGeometric> GetGeometricWithPoints()
        {
            List<GmlGeometric> list = new List<GmlGeometric>();

            if (Ring.HasGeometricPoints)
            {
                list.Add(Ring);
            }
            else
            {
                list.AddRange(Ring.GetGeometricWithPoints());
            }

            return list;
        }
    }
}
