/*
 * Builds a WcsResponsibleParty from a responsibleParty element in the wcs namespace. It reads
 * individual, organisation and position names as text, and passes any contactInfo child to
 * WcsContactInfoBuilder. That builder in turn reads phone numbers and an address.
 */
using RaldaDor.WcsServiceClient.WcsEntities;
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Builders
{
   public class WcsResponsiblePartyBuilder
    {
		private WcsResponsibleParty BuildResponsibleParty(XElement responsiblePartyElement)
		{
			XNamespace wcs = "http://www.opengis.net/wcs";

			// Each name field that is missing becomes an empty string, so consumers can skip null
			// checks on them.
			XElement individualNameElement = responsiblePartyElement.Element(wcs + "individualName");
			string individualName = string.Empty;
			if (individualNameElement != null)
			{
				individualName = individualNameElement.Value;
			}

			XElement organisationNameElement = responsiblePartyElement.Element(wcs + "organisationName");
			string organisationName = string.Empty;
			if (organisationNameElement != null)
			{
				organisationName = organisationNameElement.Value;
			}

			XElement positionNameElement = responsiblePartyElement.Element(wcs + "positionName");
			string positionName = string.Empty;
			if (positionNameElement != null)
			{
				positionName = positionNameElement.Value;
			}

			// Stays null when there is no contactInfo child. The contact builder is created only
			// when one exists.
			WcsContactInfo wcsContactInfo = null;
			XElement contactInfoElement = responsiblePartyElement.Element(wcs + "contactInfo");
			if (contactInfoElement != null)
			{
				WcsContactInfoBuilder contactInfoBuilder = new WcsContactInfoBuilder();
				wcsContactInfo = contactInfoBuilder.Build(contactInfoElement);
			}

			// Argument order is individual, organisation, position, then contact info.
			return new WcsResponsibleParty(individualName, organisationName, positionName, wcsContactInfo);
		}

		public WcsResponsibleParty Build(XElement responsiblePartyElement)
        {
			return BuildResponsibleParty(responsiblePartyElement);
        }
	}
}
