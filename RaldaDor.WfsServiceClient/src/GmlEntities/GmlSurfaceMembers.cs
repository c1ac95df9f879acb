/*
 * The list of surfaces inside a multi-surface. Flattening goes through each surface to its
 * point-bearing leaves.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlSurfaceMembers : GmlGeometric
    {
        public List<GmlSurface> Items { get; private set; }

        public GmlSurfaceMembers(List<GmlSurface> surfaces)
        {
            Items = surfaces;
        }

        /// <summary>
        /// Each surface is kept when it carries points and expanded otherwise. A polygon is
        /// expanded into its rings, so several polygons give their rings in member order.
        /// </summary>
        public override List<GmlGeometric> GetGeometricWithPoints()
        {
            List<GmlGeometric> list = new List<GmlGeometric>();

            foreach (GmlSurface item in Items)
            {
                if (item.HasGeometricPoints)
                {
                    list.Add(item);
                }
                else
                {
                    list.AddRange(item.GetGeometricWithPoints());
                }
            }

            return list;
        }
    }
}
