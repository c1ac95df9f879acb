/*
 * Holds the single point of a point-typed feature property and exposes it for flattening.
 */
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlPointProperty : GmlProperty
    {
        public GmlPoint Point { get; private set; }

        public GmlPointProperty(string name, string type, GmlPoint point) : base(name, type)
        {
            Point = point;
        }

        /// <summary>
        /// A GmlPoint always reports HasGeometricPoints as true, so the list holds exactly that
        /// point. A null Point throws.
        /// </summary>
        public override List<GmlGeometric> GetGmlGeometricsWithPoints()
        {
            List<GmlGeometric> list = new List<GmlGeometric>();
            if (Point.HasGeometricPoints)
            {
                list.Add(Point);
            }

            return list;
        }
    }
}
