/*
 * Holds the geometries of a generic geometry-typed feature property. It flattens them into leaf
 * geometries that carry coordinate points.
 */
using System.Collections.Generic;


namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlGeometryProperty : GmlProperty
    {
        public List<GmlGeometric> Items { get; private set; }

        public GmlGeometryProperty(string name, string type, List<GmlGeometric> geometries) : base(name, type)
        {
            Items = geometries;
        }

        /// <summary>
        /// Leaf items are added as they are. Container items are replaced by their own
        /// point-bearing children, and the order of Items is kept.
        /// </summary>
        public override List<GmlGeometric> GetGmlGeometricsWithPoints()
        {
            List<GmlGeometric> list = new List<GmlGeometric>();

            foreach (GmlGeometric item in Items)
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
