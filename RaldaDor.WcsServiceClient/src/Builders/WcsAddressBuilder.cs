/*
 * Turns one address XML element into a WcsAddress by reading six child elements in the WCS
 * namespace and copying their text. Build is the public entry and simply forwards to BuildAddress.
 * A missing child yields an empty string rather than null, so every WcsAddress property built here
 * holds a string.
 */
using System.Xml.Linq;
using RaldaDor.WcsServiceClient.WcsEntities;
using RaldaDor.WcsServiceClient.Definitions;

namespace RaldaDor.WcsServiceClient.Builders
{    
    /// <summary>
    /// Provides method to build a WcsAddress from an Xml element.
    /// </summary>
    public class WcsAddressBuilder
    {
        private WcsAddress BuildAddress(XElement addressElement)
        {                                    
            // The namespace string converts implicitly to XNamespace, and each child lookup must
            // carry it, since a bare local name would not match a namespaced element.
            XNamespace ns = WcsNamespaces.Wcs;          

            // Element returns only the first matching direct child, or null when there is none;
            // Value joins the text of all its descendants.
            var deliveryPoint = addressElement.Element(ns + WcsElements.DeliveryPoint);
            string deliveryPointData = string.Empty;
            if (deliveryPoint != null)
            {
                deliveryPointData = deliveryPoint.Value;
            }

            var city = addressElement.Element(ns + WcsElements.City);
            string cityData = string.Empty;
            if (city != null)
            {
                cityData = city.Value;
            }

            var administrativeArea = addressElement.Element(ns + WcsElements.AdministrativeArea);
            string administrativeAreaData = string.Empty;
            if (administrativeArea != null)
            {
                administrativeAreaData = administrativeArea.Value;
            }

            var postalCode = addressElement.Element(ns + WcsElements.PostalCode);
            string postalCodeData = string.Empty;
            if (postalCode != null)
            {
                postalCodeData = postalCode.Value;
            }

            var country = addressElement.Element(ns + WcsElements.Country);
            string countryData = string.Empty;
            if (country != null)
            {
                countryData = country.Value;
            }

            var electronicMailAddress = addressElement.Element(ns + WcsElements.ElectronicMailAddress);
            string electronicMailAddressData = string.Empty;
            if (electronicMailAddress != null)
            {
                electronicMailAddressData = electronicMailAddress.Value;
            }

            // Arguments follow the WcsAddress constructor order; swapping two would quietly store,
            // say, the city as the postal code.
            return new WcsAddress(deliveryPointData, cityData, administrativeAreaData, postalCodeData, countryData, electronicMailAddressData);
        }

        /// <summary>
        /// Builds a WcsAddress from the specified addressElement.
        /// </summary>
        /// <param name="addressElement">The element representing a WcsAddress in then wcsCapabilities.</param>
        public WcsAddress Build(XElement addressElement)
        {
            return BuildAddress(addressElement);
        }
    }
}
