/*
 * Reads a contactInfo element in the wcs namespace into a WcsContactInfo, holding a voice number,
 * a fax number and an optional address. Phone numbers come from RetrievePhone. The address is
 * delegated to WcsAddressBuilder.
 */
using RaldaDor.WcsServiceClient.WcsEntities;
using System;
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Builders
{
   public class WcsContactInfoBuilder
    {
		private WcsContactInfo BuildContactInfo(XElement contactInfoElement)
		{
			XNamespace wcs = "http://www.opengis.net/wcs";

			XElement phoneElement = contactInfoElement.Element(wcs + "phone");
			// Both numbers stay empty when there is no phone child, so the result never carries
			// null phone strings.
			string voicePhone = string.Empty, facsimilePhone = string.Empty;
			if (phoneElement != null)
            {
				Tuple<string, string> phoneContact = RetrievePhone(phoneElement);
				voicePhone = phoneContact.Item1;
				facsimilePhone = phoneContact.Item2;
			}

			// Stays null when there is no address child.
			WcsAddress wcsAddress = null;
			XElement addressElement = contactInfoElement.Element(wcs + "address");
			if (addressElement != null)
            {
				WcsAddressBuilder addressBuilder = new WcsAddressBuilder();
				wcsAddress = addressBuilder.Build(addressElement);
			}

			return new WcsContactInfo(voicePhone, facsimilePhone, wcsAddress);
		}

		/// <summary>
		/// Returns the pair (voice, facsimile), and callers depend on that order. Each missing
		/// child yields an empty string. Value concatenates all descendant text of the element.
		/// </summary>
		private Tuple<string, string> RetrievePhone(XElement phoneElement)
        {
			XNamespace wcs = "http://www.opengis.net/wcs";

			XElement voiceElement = phoneElement.Element(wcs + "voice");
			string voicePhone = string.Empty;
			if (voiceElement != null)
			{
				voicePhone = voiceElement.Value;
			}

			XElement facsimileElement = phoneElement.Element(wcs + "facsimile");
			string faxPhone = string.Empty;
			if (facsimileElement != null)
			{
				faxPhone = facsimileElement.Value;
			}

			return new Tuple<string, string>(voicePhone, faxPhone);
		}

		public WcsContactInfo Build(XElement contactInfoElement)
		{
			return BuildContactInfo(contactInfoElement);
		}
	}
}
