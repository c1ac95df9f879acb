/*
 * Builds a WmsLegendUrl from a LegendURL element's width and height attributes, its Format child
 * and the xlink href of its OnlineResource child.
 */
using RaldaDor.WmsServiceClient.WmsEntities;
using System;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsLegendUrlBuilder : WmsBuilder
    {




        private WmsLegendUrl BuildLegendUrl(XElement legendUrlElement)
        {
            XNamespace ns = "http://www.opengis.net/wms";

            XAttribute widthAttribute = legendUrlElement.Attribute("width");

            int width = 0;
            if (widthAttribute != null)
            {
                // TryParse sets width to 0 when the text is not an integer, so width="abc" and a
                // missing attribute both give 0; its boolean result is not needed.
                Int32.TryParse(widthAttribute.Value, out width);
            }


            XAttribute heightAttribute = legendUrlElement.Attribute("height");

            int height = 0;
            if (heightAttribute != null)
            {
                Int32.TryParse(heightAttribute.Value, out height);
            }
            XElement formatElement = legendUrlElement.Element(ns + "Format");
            // format stays null without a Format child, and href stays null without OnlineResource
            // or its href attribute.
            WmsFormat format = null;
            if (formatElement != null)
            {
                format = new WmsFormat(formatElement.Value);
            }
            Uri href = null;
            XElement onlineResourceElement = legendUrlElement.Element(ns + "OnlineResource");
            if (onlineResourceElement != null)
            {
                href = HRef(onlineResourceElement);
            }

            return new WmsLegendUrl(width
                ,height
                ,format
                ,href
                 );
        }
        public WmsLegendUrl Build(XElement legendUrlElement)
        {
            return BuildLegendUrl(legendUrlElement);
        }
    }
}
