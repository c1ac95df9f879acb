/*
 * Holds the list of coverage offering briefs and keeps the list reference passed to the
 * constructor.
 */
using System.Collections.Generic;

namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsCoverageOfferingBriefs
    {
        public List<WcsCoverageOfferingBrief> Items { get; private set; }

        public WcsCoverageOfferingBriefs(List<WcsCoverageOfferingBrief> coverageOfferingBriefs)
        {
            Items = coverageOfferingBriefs;
        }
    }
}
