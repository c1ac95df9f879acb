/*
 * Builds WcsContentMetadata from the ContentMetadata child of a capabilities root. Each
 * CoverageOfferingBrief under it goes through WcsCoverageOfferingBriefBuilder, keeping document
 * order.
 */
using RaldaDor.WcsServiceClient.WcsEntities;
using System.Linq;
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Builders
{
   public class WcsContentMetadataBuilder
    {
		private WcsContentMetadata BuildContentMetadata(XElement element)
		{
			XNamespace wcs = "http://www.opengis.net/wcs";

			XElement contentMetadataElement = element.Element(wcs + "ContentMetadata");

			if (contentMetadataElement != null)
			{
				WcsCoverageOfferingBriefBuilder coverageOfferingBriefBuilder = new WcsCoverageOfferingBriefBuilder();
				// ToList builds every brief now, against the current tree. A ContentMetadata with
				// no briefs gives an empty list, not null.
				return new WcsContentMetadata(
					new WcsCoverageOfferingBriefs(contentMetadataElement.Elements(wcs + "CoverageOfferingBrief")
					.Select(e => coverageOfferingBriefBuilder.Build(e)).ToList()));
			}

			// Null means the root has no ContentMetadata child at all.
			return null;
		}

		public WcsContentMetadata Build(XElement element)
		{
			return BuildContentMetadata(element);
		}
	}
}
