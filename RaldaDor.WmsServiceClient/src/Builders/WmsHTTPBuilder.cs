/*
 * Extracts the Get and Post endpoint URIs from a WMS HTTP element, reading each through the xlink
 * href of the nested OnlineResource with HRef inherited from WmsBuilder.
 */
using RaldaDor.WmsServiceClient.Errors;
using RaldaDor.WmsServiceClient.WmsEntities;
using System;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsHTTPBuilder : WmsBuilder
    {




        private WmsHTTP BuildHTTP(XElement httpElement)
        {
            XNamespace ns = "http://www.opengis.net/wms";


            XElement getElement = httpElement.Element(ns + "Get");
            Uri getOnlineResource = null;
            // Either URI stays null when its Get or Post element, the OnlineResource inside it, or
            // the href attribute is absent; only the first Get and first Post are read.
            if (getElement != null)
            {
                XElement onlineResourceElement = getElement.Element(ns + "OnlineResource");

                if (onlineResourceElement != null)
                {
                    getOnlineResource = HRef(onlineResourceElement);

                }
            }

            XElement postElement = httpElement.Element(ns + "Post");
            Uri postOnlineResource = null;
            if (postElement != null)
            {
                XElement onlineResourceElement = postElement.Element(ns + "OnlineResource");

                if (onlineResourceElement != null)
                {
                    postOnlineResource = HRef(onlineResourceElement);
                }
            }



            // The pair is passed GET first, then POST.
            return new WmsHTTP(getOnlineResource
                , postOnlineResource
                );
        }
        public WmsHTTP Build(XElement httpElement)
        {
            return BuildHTTP(httpElement);
        }
    }
}
