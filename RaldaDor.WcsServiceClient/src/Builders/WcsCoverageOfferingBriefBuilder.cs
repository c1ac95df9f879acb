/*
 * Maps one CoverageOfferingBrief element to a WcsCoverageOfferingBrief. It reads four text
 * children and an optional lon/lat envelope, all in the wcs namespace.
 */
using RaldaDor.WcsServiceClient.WcsEntities;
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Builders
{
   public class WcsCoverageOfferingBriefBuilder
    {
		private WcsCoverageOfferingBrief BuildCoverageOfferingBrief(XElement coverageOfferingBriefElement)
		{
			XNamespace wcs = "http://www.opengis.net/wcs";

			// For each text child, a missing element gives an empty string rather than null.
			XElement metadataLinkElement = coverageOfferingBriefElement.Element(wcs + "metadataLink");
			string metadataLink = string.Empty;
			if (metadataLinkElement != null)
			{
				metadataLink = metadataLinkElement.Value;
			}

			XElement descriptionElement = coverageOfferingBriefElement.Element(wcs + "description");
			string description = string.Empty;
			if (descriptionElement != null)
			{
				description = descriptionElement.Value;
			}

			XElement nameElement = coverageOfferingBriefElement.Element(wcs + "name");
			string name = string.Empty;
			if (nameElement != null)
			{
				name = nameElement.Value;
			}

			XElement labelElement = coverageOfferingBriefElement.Element(wcs + "label");
			string label = string.Empty;
			if (labelElement != null)
			{
				label = labelElement.Value;
			}

			// The envelope is the one optional part that stays null when absent.
			// WcsLonLatEnvelopeBuilder reads its srsName and corner positions.
			XElement lonLatEnvelopeElement = coverageOfferingBriefElement.Element(wcs + "lonLatEnvelope");
			WcsLonLatEnvelope wcsLonLatEnvelope = null;
			if (lonLatEnvelopeElement != null)
			{
				WcsLonLatEnvelopeBuilder wcsLonLatEnvelopeBuilder = new WcsLonLatEnvelopeBuilder();
				wcsLonLatEnvelope = wcsLonLatEnvelopeBuilder.Build(lonLatEnvelopeElement);
			}

			// Argument order is metadataLink, description, name, label, then envelope.
			return new WcsCoverageOfferingBrief(metadataLink, description, name, label, wcsLonLatEnvelope);
		}

		public WcsCoverageOfferingBrief Build(XElement coverageOfferingBriefElement)
        {
			return BuildCoverageOfferingBrief(coverageOfferingBriefElement);
        }
	}
}
