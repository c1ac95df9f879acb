/*
 * Reads a WMS Style element into a WmsStyle holding a name, a title and an optional legend URL.
 * The strings default to empty. The legend is built by WmsLegendUrlBuilder and is null when no
 * LegendURL child exists.
 */
using System.Xml.Linq;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace RaldaDor.WmsServiceClient.Builders
{
	public class WmsStyleBuilder
	{
		private WmsStyle BuildStyle(XElement styleElement)
		{
			XNamespace wmsNamespace = "http://www.opengis.net/wms";

			var nameElement = styleElement.Element(wmsNamespace + "Name");
			var name = string.Empty;
			if (nameElement != null)
			{
				name = nameElement.Value;
			}

			var titleElement = styleElement.Element(wmsNamespace + "Title");
			var title = string.Empty;
			if (titleElement != null)
			{
				title = titleElement.Value;
			}

			// Only the first LegendURL is used. Any additional legend entries for the style are
			// ignored.
			var legendUrlElement = styleElement.Element(wmsNamespace + "LegendURL");
			WmsLegendUrl legendUrl = null;
			if (legendUrlElement != null)
			{
				legendUrl = BuildLegendUrl(legendUrlElement);
			}

			return new WmsStyle(name, title, legendUrl);
		}

		/// <summary>
		/// A new legend builder is created on each call, which is the same pattern used by the
		/// other builders.
		/// </summary>
		private WmsLegendUrl BuildLegendUrl(XElement legendUrlElement)
		{
			var wmsLegendUrlBuilder = new WmsLegendUrlBuilder();
			return wmsLegendUrlBuilder.Build(legendUrlElement);
		}

		public WmsStyle Build(XElement styleElement)
		{
			return BuildStyle(styleElement);
		}
	}
}
