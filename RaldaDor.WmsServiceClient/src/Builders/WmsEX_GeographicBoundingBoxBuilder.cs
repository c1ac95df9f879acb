/*
 * Reads the four bounds of a WMS EX_GeographicBoundingBox from the text of its child elements, not
 * from attributes as WmsBoundingBoxBuilder does, and returns them as a
 * WmsEX_GeographicBoundingBox.
 */
using RaldaDor.WmsServiceClient.Utilities;
using RaldaDor.WmsServiceClient.WmsEntities;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsEX_GeographicBoundingBoxBuilder
    {




        private WmsEX_GeographicBoundingBox BuildEX_GeographicBoundingBox(XElement EX_GeographicBoundingBoxElement)
        {
            XNamespace ns = "http://www.opengis.net/wms";

            // Each bound is looked up as a WMS-namespace child with exact lower-camel spelling;
            // XML names are case-sensitive, so WestBoundLongitude would not match and would leave
            // 0.
            XElement westBoundLongitudeElement = EX_GeographicBoundingBoxElement.Element(ns + "westBoundLongitude");

            // Missing bounds default to 0, so an element with no children produces the box 0, 0,
            // 0, 0 rather than an error.
            double westBoundLongitude = 0;
            if (westBoundLongitudeElement != null)
            {
                westBoundLongitude = westBoundLongitudeElement.Value.ToDoubleSafe();
            }

            XElement eastBoundLongitudeElement = EX_GeographicBoundingBoxElement.Element(ns + "eastBoundLongitude");
            double eastBoundLongitude = 0;
            if (eastBoundLongitudeElement != null)
            {
                eastBoundLongitude = eastBoundLongitudeElement.Value.ToDoubleSafe();
            }

            XElement southBoundLatitudeElement = EX_GeographicBoundingBoxElement.Element(ns + "southBoundLatitude");
            double southBoundLatitude = 0;
            if (southBoundLatitudeElement != null)
            {
                southBoundLatitude = southBoundLatitudeElement.Value.ToDoubleSafe();
            }

            XElement northBoundLatitudeElement = EX_GeographicBoundingBoxElement.Element(ns + "northBoundLatitude");
            double northBoundLatitude = 0;
            if (northBoundLatitudeElement != null)
            {
                northBoundLatitude = northBoundLatitudeElement.Value.ToDoubleSafe();
            }

            // The constructor takes west, east, south, north in that order; exchanging any two
            // arguments would silently transpose longitudes with latitudes.
            return new WmsEX_GeographicBoundingBox(westBoundLongitude
                ,eastBoundLongitude
                ,southBoundLatitude
                ,northBoundLatitude
                );
        }
        public WmsEX_GeographicBoundingBox Build(XElement EX_GeographicBoundingBoxElement)
        {
            return BuildEX_GeographicBoundingBox(EX_GeographicBoundingBoxElement);
        }
    }
}
