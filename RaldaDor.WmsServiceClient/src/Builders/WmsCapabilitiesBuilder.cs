/*
 * Turns capabilities response text into a WmsCapabilities: the parsed root goes through the
 * inherited CheckApiError first, then that same root feeds both the service and capability
 * builders.
 */
using System.Xml.Linq;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace RaldaDor.WmsServiceClient.Builders
{
	public class WmsCapabilitiesBuilder : WmsBuilder
	{
		private WmsCapabilities BuildCapabilities(XElement element)
		{
			CheckApiError(element);

			var wmsServiceBuilder = new WmsServiceBuilder();
			var wmsCapabilityBuilder = new WmsCapabilityBuilder();

			return new WmsCapabilities(
				wmsServiceBuilder.Build(element),
				wmsCapabilityBuilder.Build(element));
		}

		public WmsCapabilities Build(string content)
		{
			return BuildCapabilities(BuildXElement(content));
		}
	}
}
