/*
 * A polygon surface with at most one interior and one exterior boundary, either of which may be
 * null.
 */
using System.Collections.Generic;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlPolygon : GmlSurface
    {
        public override bool IsPolygon { get { return true; } }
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
        /// Interior entries come before exterior ones. Neither GmlInterior nor GmlExterior
        /// overrides HasGeometricPoints, so both branches call GetGeometricWithPoints. A polygon
        /// with exterior ring A and interior ring B returns [B, A].
        /// </summary>
        public override List<GmlGeometric> GetGeometricWithPoints()
        {
            var list = new List<GmlGeometric>();
            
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
