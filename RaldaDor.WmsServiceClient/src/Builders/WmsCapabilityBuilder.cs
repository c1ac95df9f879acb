/*
 * Builds a WmsCapability from a capabilities root element by locating its WMS Capability child,
 * delegating the Request child to WmsRequestBuilder and each top-level Layer child to
 * WmsLayerBuilder, which recurses into nested layers.
 */
using RaldaDor.WmsServiceClient.WmsEntities;
using System.Linq;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsCapabilityBuilder

    {

        private WmsCapability BuildCapability(XElement element)

        {

            XNamespace ns = "http://www.opengis.net/wms";

            XElement capabilityElement = element.Element(ns + "Capability");
            // Build expects the element that contains Capability, not Capability itself; without
            // that child it returns null.
            if (capabilityElement != null)
            {

                XElement requestElement = capabilityElement.Element(ns + "Request");
                WmsRequest request = null;
                if (requestElement != null)
                {
                    request = BuildRequest(requestElement);
                }

                WmsLayerBuilder layerBuilder = new WmsLayerBuilder();

                // Only direct Layer children of Capability are read here; with no Layer children
                // WmsLayers is empty, while a missing Request leaves request null.
                WmsLayers wmsLayers = new WmsLayers(capabilityElement.Elements(ns + "Layer").Select(e => layerBuilder.Build(e)).ToList());
                return new WmsCapability(
                  request
                  , wmsLayers
                    );

            }
            return null;
        }

        private WmsRequest BuildRequest(XElement requestElement)

        {

            WmsRequestBuilder requestBuilder = new WmsRequestBuilder();

            return requestBuilder.Build(requestElement);

        }

        public WmsCapability Build(XElement element)

        {

            return BuildCapability(element);

        }

    }

}
