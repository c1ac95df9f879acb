/*
 * Reads a WMS ContactAddress element into a WmsContactAddress. Each of six child fields is looked
 * up by its WMS-qualified name, and its text is taken. A missing child becomes an empty string,
 * never null. The result is passed to the constructor by position.
 */
using System.Xml.Linq;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace RaldaDor.WmsServiceClient.Builders
{
	public class WmsContactAddressBuilder
	{
		private WmsContactAddress BuildContactAddress(XElement contactAddressElement)
		{
			// Lookups only match children in the WMS namespace. A child in no namespace or another
			// namespace is treated as absent, so its field ends up empty.
			XNamespace wmsNamespace = "http://www.opengis.net/wms";

			// Element returns the first matching child only, so a repeated AddressType after the
			// first is ignored.
			var addressTypeElement = contactAddressElement.Element(wmsNamespace + "AddressType");
			var addressType = string.Empty;
			if (addressTypeElement != null)
			{
				// Value joins the text of all descendants, so nested markup inside a field is
				// flattened into one string.
				addressType = addressTypeElement.Value;
			}

			var addressElement = contactAddressElement.Element(wmsNamespace + "Address");
			var address = string.Empty;
			if (addressElement != null)
			{
				address = addressElement.Value;
			}

			var cityElement = contactAddressElement.Element(wmsNamespace + "City");
			var city = string.Empty;
			if (cityElement != null)
			{
				city = cityElement.Value;
			}

			var stateOrProvinceElement = contactAddressElement.Element(wmsNamespace + "StateOrProvince");
			var stateOrProvince = string.Empty;
			if (stateOrProvinceElement != null)
			{
				stateOrProvince = stateOrProvinceElement.Value;
			}

			var postCodeElement = contactAddressElement.Element(wmsNamespace + "PostCode");
			var postCode = string.Empty;
			if (postCodeElement != null)
			{
				postCode = postCodeElement.Value;
			}

			var countryElement = contactAddressElement.Element(wmsNamespace + "Country");
			var country = string.Empty;
			if (countryElement != null)
			{
				country = countryElement.Value;
			}

			// The arguments are positional strings, so swapping two of them still compiles but
			// puts the values in the wrong fields.
			return new WmsContactAddress(
				addressType,
				address,
				city,
				stateOrProvince,
				postCode,
				country);
		}

		public WmsContactAddress Build(XElement contactAddressElement)
		{
			return BuildContactAddress(contactAddressElement);
		}
	}
}
