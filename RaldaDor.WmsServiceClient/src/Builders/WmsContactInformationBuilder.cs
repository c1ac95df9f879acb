/*
 * Reads a WMS ContactInformation element into a WmsContactInformation. The plain text fields
 * default to an empty string. The two nested parts, ContactPersonPrimary and ContactAddress, are
 * handed to their own builders. Each of those nested parts stays null when its element is missing,
 * so callers must null-check those two but not the strings.
 */
using System.Xml.Linq;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace RaldaDor.WmsServiceClient.Builders
{
	public class WmsContactInformationBuilder
	{
		private WmsContactInformation BuildContactInformation(XElement contactInformationElement)
		{
			XNamespace wmsNamespace = "http://www.opengis.net/wms";

			var contactPersonPrimaryElement = contactInformationElement.Element(wmsNamespace + "ContactPersonPrimary");
			// Nested objects use null for "absent", unlike the string fields, which use empty.
			// This keeps a missing person apart from a person with blank values.
			WmsContactPersonPrimary contactPersonPrimary = null;
			if (contactPersonPrimaryElement != null)
			{
				// Only built when the element exists, so the person builder never receives a null
				// element.
				contactPersonPrimary = BuildContactPersonPrimary(contactPersonPrimaryElement);
			}

			var contactPositionElement = contactInformationElement.Element(wmsNamespace + "ContactPosition");
			var contactPosition = string.Empty;
			if (contactPositionElement != null)
			{
				contactPosition = contactPositionElement.Value;
			}

			var contactAddressElement = contactInformationElement.Element(wmsNamespace + "ContactAddress");
			WmsContactAddress contactAddress = null;
			if (contactAddressElement != null)
			{
				contactAddress = BuildContactAddress(contactAddressElement);
			}

			// Only the first ContactVoiceTelephone child is read. Any further numbers are dropped.
			var contactVoiceTelephoneElement = contactInformationElement.Element(wmsNamespace + "ContactVoiceTelephone");
			var contactVoiceTelephone = string.Empty;
			if (contactVoiceTelephoneElement != null)
			{
				contactVoiceTelephone = contactVoiceTelephoneElement.Value;
			}

			var contactElectronicMailAddressElement = contactInformationElement.Element(wmsNamespace + "ContactElectronicMailAddress");
			var contactElectronicMailAddress = string.Empty;
			if (contactElectronicMailAddressElement != null)
			{
				contactElectronicMailAddress = contactElectronicMailAddressElement.Value;
			}

			return new WmsContactInformation(
				contactPersonPrimary,
				contactPosition,
				contactAddress,
				contactVoiceTelephone,
				contactElectronicMailAddress);
		}

		/// <summary>
		/// Creates a new builder per call. The builders shown keep no fields, so nothing is shared
		/// between calls.
		/// </summary>
		private WmsContactPersonPrimary BuildContactPersonPrimary(XElement contactPersonPrimaryElement)
		{
			var wmsContactPersonPrimaryBuilder = new WmsContactPersonPrimaryBuilder();
			return wmsContactPersonPrimaryBuilder.Build(contactPersonPrimaryElement);
		}

		/// <summary>
		/// Delegates to WmsContactAddressBuilder. Its missing address fields come back as empty
		/// strings, while the address object itself is null when the whole element is absent.
		/// </summary>
		private WmsContactAddress BuildContactAddress(XElement contactAddressElement)
		{
			var wmsContactAddressBuilder = new WmsContactAddressBuilder();
			return wmsContactAddressBuilder.Build(contactAddressElement);
		}

		public WmsContactInformation Build(XElement contactInformationElement)
		{
			return BuildContactInformation(contactInformationElement);
		}
	}
}
