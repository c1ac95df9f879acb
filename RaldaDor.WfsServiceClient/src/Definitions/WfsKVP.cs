/*
 * Holds the query-string keys and fixed values for key-value-pair WFS requests. The service is
 * fixed to WFS and the version to 1.1.0.
 */
namespace RaldaDor.WfsServiceClient.Definitions
{
    public class WfsKVP
    {
        public const string ServiceKey = "SERVICE";
        public const string VersionKey = "VERSION";
        public const string RequestKey = "REQUEST";
        /// <summary>
        /// The singular "typeName" and plural "typeNames" are distinct keys with mixed case, unlike
        /// the upper-case SERVICE, VERSION and REQUEST keys.
        /// </summary>
        public const string FeatureTypeNameKey = "typeName";
        public const string FeatureTypeNamesKey = "typeNames";


        public const string ServiceValue = "WFS";
        public const string VersionValue = "1.1.0";
        public const string RequestGetCapabilitiesValue = "GetCapabilities";
        public const string RequestDescribeFeatureTypeValue = "DescribeFeatureType";
        public const string RequestGetFeatureValue = "GetFeature";

        //GetFeature
        public const string RequestFilter = "FILTER";

    }
}
