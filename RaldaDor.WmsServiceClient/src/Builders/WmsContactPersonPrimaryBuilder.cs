/*
 * Reads a ContactPersonPrimary element into a WmsContactPersonPrimary made of two strings: the
 * person and the organization. Each comes from the first WMS-namespaced child of that name, or is
 * an empty string when the child is missing.
 */
using System.Xml.Linq;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace RaldaDor.WmsServiceClient.Builders
{
	public class WmsContactPersonPrimaryBuilder
	{
		private WmsContactPersonPrimary BuildWmsContactPersonPrimary(XElement contactPersonPrimaryElement)
		{
			XNamespace wmsNamespace = "http://www.opengis.net/wms";

			// The element passed in must not be null. The contact information builder only calls
			// this when the element exists.
			var contactPersonElement = contactPersonPrimaryElement.Element(wmsNamespace + "ContactPerson");
			var contactPerson = string.Empty;
			if (contactPersonElement != null)
			{
				contactPerson = contactPersonElement.Value;
			}

			var contactOrganizationElement = contactPersonPrimaryElement.Element(wmsNamespace + "ContactOrganization");
			var contactOrganization = string.Empty;
			if (contactOrganizationElement != null)
			{
				contactOrganization = contactOrganizationElement.Value;
			}

			return new WmsContactPersonPrimary(
				contactPerson,
				contactOrganization);
		}

		public WmsContactPersonPrimary Build(XElement contactPersonPrimaryElement)
		{
			return BuildWmsContactPersonPrimary(contactPersonPrimaryElement);
		}
	}
}
