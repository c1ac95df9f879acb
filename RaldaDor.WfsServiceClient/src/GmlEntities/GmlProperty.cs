/*
 * Abstract base for GML-typed WFS properties; each subclass must supply the list of its geometries
 * that contain points.
 */
using RaldaDor.WfsServiceClient.WfsProperties;
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.GmlEntities
{
    public abstract class GmlProperty : WfsProperty
    {
        public GmlProperty(string name, string type) : base(name, type)
        {

        }

        public abstract List<GmlGeometric> GetGmlGeometricsWithPoints();
    }
}
