/*
 * Reads a WMS BoundingBox element's CRS, minx, miny, maxx and maxy attributes into a
 * WmsBoundingBox; the public Build simply forwards to the private builder.
 */
using RaldaDor.WmsServiceClient.Utilities;
using RaldaDor.WmsServiceClient.WmsEntities;
using System;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsBoundingBoxBuilder
    {



        private WmsBoundingBox BuildBoundingBox(XElement boundingBoxElement)
        {
            XAttribute crsAttribute = boundingBoxElement.Attribute("CRS");
            Uri crs = null;
            if (crsAttribute != null)
            {
                // new Uri accepts only an absolute URI string, so a CRS value it cannot parse
                // throws UriFormatException out of Build instead of leaving crs null.
                crs = new Uri(crsAttribute.Value);
            }
            XAttribute xAttributeMinX = boundingBoxElement.Attribute("minx");
            // Each coordinate defaults to 0 when its attribute is absent, so a box lacking maxx
            // cannot be told apart from one whose maxx really is 0.
            double minxValue = 0;
            if (xAttributeMinX != null)
            {
                minxValue = xAttributeMinX.Value.ToDoubleSafe();
            }
            XAttribute xAttributeMinY = boundingBoxElement.Attribute("miny");
            double minyValue = 0;
            if (xAttributeMinY != null)
            {
                minyValue = xAttributeMinY.Value.ToDoubleSafe();
            }

            XAttribute xAttributeMaxX = boundingBoxElement.Attribute("maxx");
            double maxxValue = 0;
            if (xAttributeMaxX != null)
            {
                maxxValue = xAttributeMaxX.Value.ToDoubleSafe();
            }
            XAttribute xAttributeMaxY = boundingBoxElement.Attribute("maxy");
            double maxyValue = 0;
            if (xAttributeMaxY != null)
            {
                maxyValue = xAttributeMaxY.Value.ToDoubleSafe();
            }
            // Arguments are passed in min-x, min-y, max-x, max-y order, matching the attribute
            // reads above.
            return new WmsBoundingBox(
                crs
                , minxValue
                , minyValue
                , maxxValue
                , maxyValue
                );
        }

        public WmsBoundingBox Build(XElement boundingBoxElement)
        {
            return BuildBoundingBox(boundingBoxElement);
        }
    }
}
