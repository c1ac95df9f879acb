/*
 * A GML polygon with at most one interior and one exterior boundary, either of which may be null.
 * Flattening walks into both boundaries to reach their rings.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlPolygon : GmlSurface
    {
        public override bool IsPolygon
        {
            get { return true; }
        }

        public GmlInterior Interior { get; private set; }
        
        public GmlExterior Exterior { get; private set; }

        public bool HasInterior { get { return Interior != null; } }

        public bool HasExterior { get { return Exterior != null; } }

        public GmlPolygon(GmlInterior interior, GmlExterior exterior)
        {
            Interior = interior;
            Exterior = exterior;
        }

        /// <summary>
        /// The interior comes first, then the exterior. GmlInterior and GmlExterior do not override
        /// HasGeometricPoints, so both branches always descend. For example, a polygon with both
        /// boundaries built on linear rings yields [interior ring, exterior ring], and a polygon
        /// with only an exterior yields [exterior ring].
        /// </summary>
        public override List<GmlGeometric> GetGeometricWithPoints()
        {
            List<GmlGeometric> list = new List<GmlGeometric>();
            if (HasInterior)
            {
                if (Interior.HasGeometricPoints)
                {
                    list.Add(Interior);
                }
                else
                {
                    list.AddRange(Interior.GetGeometricWithPoints());
                }
            }

            if (HasExterior)
            {
                if (Exterior.HasGeometricPoints)
                {
                    list.Add(Exterior);
                }
                else
                {
                    list.AddRange(Exterior.GetGeometricWithPoints());
                }
            }

            return list;
        }
    }
}
