/*
 * Holds multi-surface geometries of a feature property and flattens them into point-bearing
 * leaves.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlMultiSurfaceProperty : GmlProperty
    {
        public List<GmlGeometric> Items { get; private set; }

        public GmlMultiSurfaceProperty(string name, string type, List<GmlGeometric> surfaces) : base(name, type)
        {
            Items = surfaces;
        }

        /// <summary>
        /// Never adds an item itself; every item is expanded. An item that is already a leaf, such
        /// as a GmlPoint, contributes nothing, because the base GetGeometricWithPoints returns an
        /// empty list.
        /// </summary>
        public override List<GmlGeometric> GetGmlGeometricsWithPoints()
        {
            List<GmlGeometric> list = new List<GmlGeometric>();
            foreach (GmlGeometric item in Items)
            {
                list.AddRange(item.GetGeometricWithPoints());
            }

            return list;
        }
    }
}
