/*
 * Collects the operations listed under a capabilities Request element into a dictionary keyed by
 * WmsOperation. Each present operation element is converted by one shared WmsOperationTypeBuilder.
 * An operation whose element is missing simply has no key, so lookups should use TryGetValue or
 * ContainsKey.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using RaldaDor.WmsServiceClient.Definitions;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace RaldaDor.WmsServiceClient.Builders
{
	public class WmsRequestBuilder
	{
		private WmsRequest BuildRequest(XElement requestElement)
		{
			XNamespace wmsNamespace = "http://www.opengis.net/wms";

			// Add would throw on a repeated key. Each key is added at most once here because
			// Element returns only the first match.
			var requests = new Dictionary<WmsOperation, WmsOperationType>();

			// One builder instance serves all four operations. They are built in sequence.
			var operationTypeBuilder = new WmsOperationTypeBuilder();

			var getCapabilitiesElement = requestElement.Element(wmsNamespace + "GetCapabilities");
			if (getCapabilitiesElement != null)
			{
				requests.Add(WmsOperation.GetCapabilities, operationTypeBuilder.Build(getCapabilitiesElement));
			}

			var getMapElement = requestElement.Element(wmsNamespace + "GetMap");
			if (getMapElement != null)
			{
				requests.Add(WmsOperation.GetMap, operationTypeBuilder.Build(getMapElement));
			}

			var getFeatureInfoElement = requestElement.Element(wmsNamespace + "GetFeatureInfo");
			if (getFeatureInfoElement != null)
			{
				requests.Add(WmsOperation.GetFeatureInfo, operationTypeBuilder.Build(getFeatureInfoElement));
			}

			// GetLegendGraphic is looked up in the SLD namespace, not the WMS one. Searching for
			// it with the WMS namespace would find nothing, and the operation would be missing
			// from the dictionary.
			XNamespace sldNamespace = "http://www.opengis.net/sld";
			var getLegendGraphicElement = requestElement.Element(sldNamespace + "GetLegendGraphic");
			if (getLegendGraphicElement != null)
			{
				requests.Add(WmsOperation.GetLegendGraphic, operationTypeBuilder.Build(getLegendGraphicElement));
			}

			return new WmsRequest(requests);
		}

		public WmsRequest Build(XElement requestElement)
		{
			return BuildRequest(requestElement);
		}
	}
}
