/*
 * Builds a WcsCapabilities from capabilities XML. The text is parsed to a root element, checked
 * for a service exception, and then read by the service and content-metadata builders from that
 * same root.
 */
using RaldaDor.WcsServiceClient.WcsEntities;
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Builders
{
    public class WcsCapabilitiesBuilder : WcsBuilder
    {
        private WcsCapabilities BuildCapabilities(XElement element)
        {
			CheckApiError(element);
			WcsServiceBuilder wcsServiceBuilder = new WcsServiceBuilder();
			WcsContentMetadataBuilder wcsContentMetadataBuilder = new WcsContentMetadataBuilder();

			// Either part can be null when the root lacks a Service or ContentMetadata child.
			return new WcsCapabilities(wcsServiceBuilder.Build(element),
				wcsContentMetadataBuilder.Build(element));
		}

		public WcsCapabilities Build(string content)
		{
			XElement element = BuildXElement(content);

			return BuildCapabilities(element);
		}
	}
}
