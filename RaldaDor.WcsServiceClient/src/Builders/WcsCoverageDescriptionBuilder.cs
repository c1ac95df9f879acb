/*
 * Builds a WcsCoverageDescription from DescribeCoverage XML. The text is parsed and checked for a
 * service exception, then each CoverageOffering child of the root is turned into a
 * WcsCoverageOffering.
 */
using RaldaDor.WcsServiceClient.WcsEntities;
using System.Linq;
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Builders
{
    public class WcsCoverageDescriptionBuilder : WcsBuilder
    {
        private WcsCoverageDescription BuildCoverageDescription(XElement element)
        {
			CheckApiError(element);
			XNamespace xmlns = "http://www.opengis.net/wcs";
			WcsCoverageOfferingBuilder coverageOfferingBuilder = new WcsCoverageOfferingBuilder();
			// Only direct children of the root are matched, in document order. No matches give an
			// empty list.
			return new WcsCoverageDescription(element.Elements(xmlns + "CoverageOffering")
				.Select(e => coverageOfferingBuilder.Build(e)).ToList());
		}

		public WcsCoverageDescription Build(string content)
		{
			XElement element = BuildXElement(content);
			return BuildCoverageDescription(element);
		}

	}
}
