/*
 * An ordered list of surfaces inside a multi-surface.
 */
using System.Collections.Generic;

namespace RaldaDor.GmlLib.GmlEntities
{
    public class GmlSurfaceMembers : GmlGeometric
    {
        public List<GmlSurface> Items { get; private set; }

        public GmlSurfaceMembers(List<GmlSurface> surfaces)
        {
            Items = surfaces;
        }

        /// <summary>
        /// Walks the members in order. A member that holds points is added itself; otherwise its
        /// flattened descendants are added, so a polygon member contributes its rings. An empty
        /// list gives an empty result.
        /// </summary>
        public override List<GmlGeometric> GetGeometricWithPoints()
        {
            var list = new List<GmlGeometric>();

            foreach (var surf in Items)
            {
                if (surf.HasGeometricPoints)
                {
                    list.Add(surf);
                }
                else
                {
                    list.AddRange(surf.GetGeometricWithPoints());
                }
            }

            return list;
        }
    }
}
