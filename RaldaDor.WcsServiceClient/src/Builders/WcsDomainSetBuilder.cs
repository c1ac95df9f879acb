/*
 * Turns a WCS domainSet element into a WcsDomainSet by handing its spatialDomain child to a new
 * WcsSpatialDomainBuilder; public Build just forwards to the private method.
 */
using System.Xml.Linq;
using RaldaDor.WcsServiceClient.Definitions;
using RaldaDor.WcsServiceClient.WcsEntities;

namespace RaldaDor.WcsServiceClient.Builders
{
    public class WcsDomainSetBuilder
    {
        /// <summary>
        /// A missing spatialDomain gives a domain set with a null SpatialDomain instead of an
        /// error.
        /// </summary>
        private WcsDomainSet BuildDomainSet(XElement domainSetElement)
        {
            // Lookup matches namespace plus local name, so a spatialDomain outside the WCS
            // namespace counts as missing.
            XNamespace ns = WcsNamespaces.Wcs;


            // mandatory
            XElement spatialDomainElement = domainSetElement.Element(ns + WcsElements.SpatialDomain);
            WcsSpatialDomain spatialDomain = null;

            if (spatialDomainElement != null)
            {
                spatialDomain = BuildSpatialDomain(spatialDomainElement);
            }

            return new WcsDomainSet(spatialDomain);
        }

        private WcsSpatialDomain BuildSpatialDomain(XElement spatialDomainElement)
        {
            // A fresh spatial domain builder is made on every call rather than kept in a field.
            WcsSpatialDomainBuilder builder = new WcsSpatialDomainBuilder();
            return builder.Build(spatialDomainElement);
        }

        public WcsDomainSet Build(XElement domainSetElement)
        {
            return BuildDomainSet(domainSetElement);
        }

    }
}
