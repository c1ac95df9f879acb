/*
 * Holds the keys and values of the pairs that the readers add as GET parameters to form WCS
 * requests such as SERVICE=WCS&VERSION=…&REQUEST=GetCapabilities.
 */
namespace RaldaDor.WcsServiceClient.Definitions
{
    /// <summary>
    /// The WcsKVP class contains all string needs to submit 
    /// a request in the form SERVICE=WCS&amp;...
    /// </summary>
    public class WcsKVP
    {
        // Parameters
        public const string ServiceKey = "SERVICE";
        public const string VersionKey = "VERSION";
        public const string RequestKey = "REQUEST";
        public const string CoverageKey = "COVERAGE";
        public const string FormatKey = "FORMAT";
        /// <summary>
        /// WcsCoverageReader sends width and height as integer text.
        /// </summary>
        public const string WidthKey = "WIDTH";
        public const string HeightKey = "HEIGHT";
        public const string ResponseCrsKey = "RESPONSE_CRS";
        public const string CrsKey = "CRS";
        public const string BBOXKey = "BBOX";

        // Values
        public const string ServiceValue = "WCS";
        /// <summary>
        /// One of these three values goes with RequestKey and selects the operation; each reader
        /// uses exactly one.
        /// </summary>
        public const string RequestGetCapabilitiesValue = "GetCapabilities";
        public const string RequestDescribeCoverageValue = "DescribeCoverage";
        public const string RequestGetCoverageValue = "GetCoverage";
    }
}
