/*
 * Reads the four CRS lists of a supportedCRSs element, each from a child in the WCS namespace, and
 * wraps their text in a WcsSupportedCRSs. Build only forwards to BuildSupportedCRSs.
 */
using System.Xml.Linq;
using RaldaDor.WcsServiceClient.Definitions;
using RaldaDor.WcsServiceClient.WcsEntities;

namespace RaldaDor.WcsServiceClient.Builders
{
    /// <summary>
    /// Provides method to build a WcsSupportedCRSs from an Xml element.
    /// </summary>
    public class WcsSupportedCRSsBuilder
    {
        /// <summary>
        /// A null supportedCRSsElement fails with NullReferenceException at the first Element call.
        /// </summary>
        private WcsSupportedCRSs BuildSupportedCRSs(XElement supportedCRSsElement)
        {
            XNamespace ns = WcsNamespaces.Wcs;

            // Only the first requestResponseCRSs child is read, and a second one with the same
            // name is ignored; its whole text is kept as a single unsplit string.
            var requestResponseCRSs = supportedCRSsElement.Element(ns + WcsElements.RequestResponseCRSs);
            // An empty string marks an absent child, so callers can test with string.IsNullOrEmpty
            // and never see null.
            string requestResponseCRSsData = string.Empty;
            if (requestResponseCRSs != null)
            {
                requestResponseCRSsData = requestResponseCRSs.Value;
            }

            var nativeCRSs = supportedCRSsElement.Element(ns + WcsElements.NativeCRSs);
            string nativeCRSsData = string.Empty;
            if (nativeCRSs != null)
            {
                nativeCRSsData = nativeCRSs.Value;
            }

            var requestCRSs = supportedCRSsElement.Element(ns + WcsElements.RequestCRSs);
            string requestCRSsData = string.Empty;
            if (requestCRSs != null)
            {
                requestCRSsData = requestCRSs.Value;
            }

            var responseCRSs = supportedCRSsElement.Element(ns + WcsElements.ResponseCRSs);
            string responseCRSsData = string.Empty;
            if (responseCRSs != null)
            {
                responseCRSsData = responseCRSs.Value;
            }

            // Argument order must match the constructor: request-response, native, request,
            // response.
            return new WcsSupportedCRSs(requestResponseCRSsData, nativeCRSsData, requestCRSsData, responseCRSsData);
        }

        /// <summary>
        /// Builds a WcsSupportedCRSs from the specified supportedCRSsElement.
        /// </summary>
        /// <param name="supportedCRSsElement">The element representing a WcsSupportedCRSs in the wcsCapabilities.</param>
        public WcsSupportedCRSs Build(XElement supportedCRSsElement)
        {
            return BuildSupportedCRSs(supportedCRSsElement);
        }
    }
}
