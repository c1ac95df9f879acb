/*
 * Wraps the coverage offering briefs from the capabilities content metadata, set once at
 * construction.
 */
namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsContentMetadata
    {
        public WcsCoverageOfferingBriefs CoverageOfferingBriefs { get; private set; }

        public WcsContentMetadata(WcsCoverageOfferingBriefs coverageOfferingBriefs)
        {
            CoverageOfferingBriefs = coverageOfferingBriefs;
        }
    }
}
