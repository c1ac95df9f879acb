/*
 * Holds the coverage offerings of a coverage description response as a list, stored as passed in.
 */
using System.Collections.Generic;

namespace RaldaDor.WcsServiceClient.WcsEntities
{
    public class WcsCoverageDescription
    {
        public List<WcsCoverageOffering> Items { get; private set; }

        public WcsCoverageDescription(List<WcsCoverageOffering> coverageOffering)
        {
            Items = coverageOffering;
        }
    }
}
