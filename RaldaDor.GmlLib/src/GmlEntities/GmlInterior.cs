/*
 * Inner boundary of a polygon, wrapping one ring.
 */
using System.Collections.Generic;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlInterior : GmlGeometric
    {
        public GmlRing Ring { get; private set; }

        public GmlInterior(GmlRing ring)
        {
            Ring = ring;
        }

        /// <summary>
        /// Returns the ring itself when it holds points, as a GmlLinearRing does. Otherwise it
        /// returns the point-bearing geometries below the ring, always as a flat list.
        /// </summary>
        public override List<GmlGeometric> GetGeometricWithPoints()
        {
            var list = new List<GmlGeometric>();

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
