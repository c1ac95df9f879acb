/*
 * Builds the WcsService part of a capabilities document from the root's Service child. It reads
 * description, name and label text and delegates responsibleParty to WcsResponsiblePartyBuilder.
 */
using RaldaDor.WcsServiceClient.WcsEntities;
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Builders
{
    public class WcsServiceBuilder
    {
		private WcsService BuildService(XElement element)
		{
			XNamespace wcs = "http://www.opengis.net/wcs";

			// The argument is the capabilities root, not the Service element, which is looked up
			// here.
			XElement serviceElement = element.Element(wcs + "Service");
			if (serviceElement != null)
			{
				XElement descriptionElement = serviceElement.Element(wcs + "description");
				string description = string.Empty;
				if (descriptionElement != null)
				{
					description = descriptionElement.Value;
				}

				XElement nameElement = serviceElement.Element(wcs + "name");
				string name = string.Empty;
				if (nameElement != null)
				{
					name = nameElement.Value;
				}

				XElement labelElement = serviceElement.Element(wcs + "label");
				string label = string.Empty;
				if (labelElement != null)
				{
					label = labelElement.Value;
				}

				// Left null when the Service element has no responsibleParty child.
				WcsResponsibleParty wcsResponsibleParty = null;
				XElement respParty = serviceElement.Element(wcs + "responsibleParty");
				if (respParty != null)
				{
					WcsResponsiblePartyBuilder wcsResponsiblePartyBuilder = new WcsResponsiblePartyBuilder();
					wcsResponsibleParty = wcsResponsiblePartyBuilder.Build(respParty);
				}

				return new WcsService(description, name, label, wcsResponsibleParty);
			}
			// Null means no Service child was found under the given element.
			return null;
		}

		public WcsService Build(XElement element)
		{
			return BuildService(element);
		}
	}
}
