/*
 * Builds the WmsService from the Service child of the capabilities root. Text fields default to
 * empty strings. Contact information is delegated to WmsContactInformationBuilder and stays null
 * when absent. The size limits are parsed as integers. If the root has no Service child at all,
 * the whole result is null rather than an empty service.
 */
using System.Xml.Linq;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace RaldaDor.WmsServiceClient.Builders
{
	public class WmsServiceBuilder
	{
		private WmsService BuildService(XElement element)
		{
			XNamespace wmsNamespace = "http://www.opengis.net/wms";

			// Only a direct child of the given element is searched, so the root must be passed,
			// not some deeper node.
			var serviceElement = element.Element(wmsNamespace + "Service");
			if (serviceElement != null)
			{
				var nameElement = serviceElement.Element(wmsNamespace + "Name");
				var name = string.Empty;
				if (nameElement != null)
				{
					name = nameElement.Value;
				}

				var titleElement = serviceElement.Element(wmsNamespace + "Title");
				var title = string.Empty;
				if (titleElement != null)
				{
					title = titleElement.Value;
				}

				var abstractElement = serviceElement.Element(wmsNamespace + "Abstract");
				var serviceAbstract = string.Empty;
				if (abstractElement != null)
				{
					serviceAbstract = abstractElement.Value;
				}

				// Contact information is optional. A null here means the element was absent, not
				// that it was empty.
				var contactInformationElement = serviceElement.Element(wmsNamespace + "ContactInformation");
				WmsContactInformation contactInformation = null;
				if (contactInformationElement != null)
				{
					var wmsContactInformationBuilder = new WmsContactInformationBuilder();
					contactInformation = wmsContactInformationBuilder.Build(contactInformationElement);
				}

				var feesElement = serviceElement.Element(wmsNamespace + "Fees");
				var fees = string.Empty;
				if (feesElement != null)
				{
					fees = feesElement.Value;
				}

				var accessConstraintsElement = serviceElement.Element(wmsNamespace + "AccessConstraints");
				var accessConstraints = string.Empty;
				if (accessConstraintsElement != null)
				{
					accessConstraints = accessConstraintsElement.Value;
				}

				// Zero doubles as "not given" for the size limits.
				var maxWidthElement = serviceElement.Element(wmsNamespace + "MaxWidth");
				var maxWidth = 0;
				if (maxWidthElement != null)
				{
					// TryParse sets maxWidth to 0 on failure. For example, "2048" gives 2048,
					// while "2048px", "" or a value beyond int range all give 0. No error is
					// raised.
					int.TryParse(maxWidthElement.Value, out maxWidth);
				}

				var maxHeightElement = serviceElement.Element(wmsNamespace + "MaxHeight");
				var maxHeight = 0;
				if (maxHeightElement != null)
				{
					int.TryParse(maxHeightElement.Value, out maxHeight);
				}

				// Constructor arguments are positional. The two trailing ints are width, then
				// height, and swapping them still compiles.
				return new WmsService(
					name, 
					title, 
					serviceAbstract, 
					contactInformation, 
					fees, 
					accessConstraints, 
					maxWidth, 
					maxHeight);
			}

			// Reached only when Service is missing. Callers of Build must handle null.
			return null;
		}

		public WmsService Build(XElement element)
		{
			return BuildService(element);
		}
	}
}
