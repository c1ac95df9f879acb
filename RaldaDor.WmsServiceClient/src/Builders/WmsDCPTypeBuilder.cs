/*
 * Wraps a WMS DCPType element in a WmsDCPType, passing its HTTP child to WmsHTTPBuilder and using
 * null when that child is missing.
 */
using RaldaDor.WmsServiceClient.Errors;
using RaldaDor.WmsServiceClient.WmsEntities;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsDCPTypeBuilder
    {




        private WmsDCPType BuildDCPType(XElement DCPTypeElement)
        {
            XNamespace ns = "http://www.opengis.net/wms";
            // Element returns only the first HTTP child in the WMS namespace; any further ones are
            // ignored.
            XElement httpElement = DCPTypeElement.Element(ns + "HTTP");
            WmsHTTP http = null;
            if (httpElement != null)
            {
                http = BuildHttp(httpElement);
            }
            return new WmsDCPType(http);
        }

        private WmsHTTP BuildHttp(XElement httpElement)
        {
            WmsHTTPBuilder httpBuilder = new WmsHTTPBuilder();

            return httpBuilder.Build(httpElement);
        }

        public WmsDCPType Build(XElement DCPTypeElement)
        {
            return BuildDCPType(DCPTypeElement);
        }
    }
}
