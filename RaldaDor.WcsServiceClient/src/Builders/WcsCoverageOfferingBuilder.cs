/*
 * Maps one CoverageOffering element to a WcsCoverageOffering. It reads name and label text and
 * hands each optional complex child to its own builder: lonLatEnvelope, domainSet, supportedCRSs
 * and supportedFormats. A missing text child becomes an empty string. A missing complex child
 * becomes null, and its builder is never called. Every helper creates a fresh builder on each
 * call.
 */
using RaldaDor.WcsServiceClient.WcsEntities;
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Builders
{
    public class WcsCoverageOfferingBuilder
    {
		private WcsCoverageOffering BuildCoverageOffering(XElement coverageOfferingElement)
		{
			XNamespace xmlns = "http://www.opengis.net/wcs";

			// Element returns only the first direct child with that name. Later duplicates are
			// ignored.
			XElement nameElement = coverageOfferingElement.Element(xmlns + "name");
			string name = string.Empty;
			if (nameElement != null)
            {
				name = nameElement.Value;
            }

			XElement labelElement = coverageOfferingElement.Element(xmlns + "label");
			string label = string.Empty;
			if (labelElement != null)
			{
				label = labelElement.Value;
			}

			XElement lonLatEnvelopeElement = coverageOfferingElement.Element(xmlns + "lonLatEnvelope");
			WcsLonLatEnvelope wcsLonLatEnvelope = null;
			if (lonLatEnvelopeElement != null)
            {
				wcsLonLatEnvelope = BuildLonLatEnvelope(lonLatEnvelopeElement);
			}

			XElement domainSetElement = coverageOfferingElement.Element(xmlns + "domainSet");
			WcsDomainSet wcsDomainSet = null;
			if (domainSetElement != null)
            {
				wcsDomainSet = BuildDomainSet(domainSetElement);
			}

			WcsSupportedCRSs wcsSupportedCRSs = null;
			XElement supportedCrssElement = coverageOfferingElement.Element(xmlns + "supportedCRSs");
			if (supportedCrssElement != null)
            {
				wcsSupportedCRSs = BuildSupportedCRSs(supportedCrssElement);
			}

			WcsSupportedFormats wcsSupportedFormats = null;
			XElement supportedFormatsElement = coverageOfferingElement.Element(xmlns + "supportedFormats");
			if (supportedFormatsElement != null)
            {
				wcsSupportedFormats = BuildSupportedFormats(supportedFormatsElement);
			}

			// Argument order must match the constructor: name, label, envelope, domain set, CRSs,
			// formats.
			return new WcsCoverageOffering(name, label, wcsLonLatEnvelope, wcsDomainSet, wcsSupportedCRSs, wcsSupportedFormats);
		}

		/// <summary>
		/// Creates a new builder per call, so nothing carries over between offerings.
		/// </summary>
		private WcsLonLatEnvelope BuildLonLatEnvelope(XElement lonLatEnvelopeElement)
        {
			WcsLonLatEnvelopeBuilder wcsLonLatEnvelopeBuilder = new WcsLonLatEnvelopeBuilder();

			return wcsLonLatEnvelopeBuilder.Build(lonLatEnvelopeElement);
		}

		private WcsDomainSet BuildDomainSet(XElement domainSetElement)
        {
			WcsDomainSetBuilder wcsDomainSetBuilder = new WcsDomainSetBuilder();

			return wcsDomainSetBuilder.Build(domainSetElement);
		}

		private WcsSupportedCRSs BuildSupportedCRSs(XElement supportedCRSsElement)
        {
			WcsSupportedCRSsBuilder wcsSupportedCRSsBuilder = new WcsSupportedCRSsBuilder();

			return wcsSupportedCRSsBuilder.Build(supportedCRSsElement);
		}

		private WcsSupportedFormats BuildSupportedFormats(XElement supportedFormatsElement)
        {
			WcsSupportedFormatsBuilder supportedFormatsBuilder = new WcsSupportedFormatsBuilder();

			return supportedFormatsBuilder.Build(supportedFormatsElement);
		}

		/// <summary>
		/// The parameter is expected to be a CoverageOffering element itself, not the document
		/// root.
		/// </summary>
		public WcsCoverageOffering Build(XElement coverageElement)
		{
			return BuildCoverageOffering(coverageElement);
        }
	}
}
