/*
 * A single GML point with a reference-system name. It is a leaf geometry whose points are returned
 * as a one-element collection.
 */
using RaldaDor.WfsServiceClient.Geometrics;
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public class GmlPoint : GmlGeometric
    {
        public override bool IsPoint
        {
            get { return true; }
        }

        public override bool HasGeometricPoints
        {
            get { return true; }
        }

        public string SRSName { get; private set; }

        public GeometricPoint Pos { get; private set; }
        public GmlPoint(string srsName, GeometricPoint pos)
        {
            SRSName = srsName;
            Pos = pos;
        }

        /// <summary>
        /// Builds a new one-element collection on each call, using the point's own dimension. For
        /// example, a 2-D point yields a GeometricPoints of dimension 2 holding just that point.
        /// </summary>
        public override GeometricPoints GetGeometricPoints()
        {
            List<GeometricPoint> points = new List<GeometricPoint>();
            points.Add(Pos);

            return new GeometricPoints(Pos.Dimension, points);

        }
    }
}
