/*
 * Holds the geometries of a curve-typed feature property. It flattens them into the leaf
 * geometries that carry coordinate points.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlCurveProperty : GmlProperty
    {
        private List<GmlGeometric> Items;

        public GmlCurveProperty(string name, string type, List<GmlGeometric> curves) : base(name, type)
        {
            Items = curves;
        }

        /// <summary>
        /// Keeps each item that has points directly. For any other item it takes whatever that item
        /// yields from GetGeometricWithPoints, which is one level of descent. Items must not be
        /// null.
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
