/*
 * Collects string constants for talking to a WMS: local names of capabilities elements,
 * query-string keys and fixed values for building request URLs, and the XML namespaces those names
 * live in. The element names carry no namespace and must be combined with an XNamespace before
 * LINQ to XML lookups. WmsBuilder, WmsLayerBuilder and their sibling builders for boxes, URLs and
 * operations write the same names and URIs as inline literals, so editing a value here does not
 * change what they parse.
 */
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Definitions
{
    /// <summary>
    /// Values must match the XML exactly, because element names are case-sensitive; the lower-camel
    /// bound names and href differ in casing from the rest.
    /// </summary>
    public class WmsElements
    {
        #region Capability element
        public const string Service = "Service";
        public const string Name = "Name";
        public const string Title = "Title";
        public const string Abstract = "Abstract";
        public const string ContactInformation = "ContactInformation";
        public const string Fees = "Fees";
        public const string AccessConstraints = "AccessConstraints";
        public const string MaxWidth = "MaxWidth";
        public const string MaxHeight = "MaxHeight";
        public const string ContactPersonPrimary = "ContactPersonPrimary";
        public const string ContactPerson = "ContactPerson";
        public const string ContactOrganization = "ContactOrganization";
        public const string ContactPosition = "ContactPosition";
        public const string ContactAddress = "ContactAddress";
        public const string AddressType = "AddressType";
        public const string Address = "Address";
        public const string City = "City";
        public const string StateOrProvince = "StateOrProvince";
        public const string PostCode = "PostCode";
        public const string Country = "Country";
        /// <summary>
        /// ServiceException is looked up in the OGC namespace, not the WMS one, when checking for
        /// API errors.
        /// </summary>
        public const string ServiceException = "ServiceException";
        public const string ContactVoiceTelephone = "ContactVoiceTelephone";
        public const string ContactElectronicMailAddress = "ContactElectronicMailAddress";


        public const string Request = "Request";
        public const string GetCapabilities = "GetCapabilities";
        public const string GetMap = "GetMap";
        public const string GetFeatureInfo = "GetFeatureInfo";
        public const string Format = "Format";
        public const string DCPType = "DCPType";
        public const string HTTP = "HTTP";
        public const string Get = "Get";
        public const string Post = "Post";
        public const string Capability = "Capability";
        public const string OnlineResource = "OnlineResource";
        public const string Layer = "Layer";
        public const string Crs = "CRS";
        public const string EX_GeographicBoundingBox = "EX_GeographicBoundingBox";
        public const string WestBoundLongitude = "westBoundLongitude";
        public const string EastBoundLongitude = "eastBoundLongitude";
        public const string SouthBoundLatitude = "southBoundLatitude";
        public const string NorthBoundLatitude = "northBoundLatitude";
        public const string BoundingBox = "BoundingBox";
        public const string AuthorityURL = "AuthorityURL";
        public const string Identifier = "Identifier";
        public const string Style = "Style";
        /// <summary>
        /// href is an attribute name in the XLink namespace rather than an element name.
        /// </summary>
        public const string HRef = "href";
        public const string LegendURL = "LegendURL";
        public const string KeywordList = "KeywordList";
        public const string Keyword = "Keyword";
        #endregion


    }

    /// <summary>
    /// Keys and values for key-value request URLs; the keys are in upper case and each pairs with a
    /// value such as SERVICE=WMS or REQUEST=GetMap.
    /// </summary>
    public class WmsKVP
    {
        public const string ServiceKey = "SERVICE";
        public const string VersionKey = "VERSION";
        public const string RequestKey = "REQUEST";
        public const string LayersKey = "LAYERS";
        public const string CrsKey = "CRS";
        public const string FormatKey = "FORMAT";
        public const string BBOXKey = "BBOX";
        public const string StylesKey = "STYLES";
        public const string WidthKey = "WIDTH";
        public const string HeightKey = "HEIGHT";
        public const string QueryLayersKey = "QUERY_LAYERS";
        public const string InfoFormatKey = "INFO_FORMAT";
        public const string IKey = "I";
        public const string JKey = "J";
        public const string LayerKey = "LAYER";
        public const string Transparent = "TRANSPARENT";

        /// <summary>
        /// ServiceValue goes with ServiceKey and the Request values with RequestKey, for example
        /// REQUEST=GetFeatureInfo.
        /// </summary>
        public const string ServiceValue = "WMS";
        public const string RequestGetCapabilitiesValue = "GetCapabilities";
        public const string RequestGetMapValue = "GetMap";
        public const string RequestGetFeatureInfoValue = "GetFeatureInfo";
        public const string RequestGetLegendGraphic = "GetLegendGraphic";


    }
    public class WmsNamespaces
    {
        /// <summary>
        /// XNamespace is a reference type, so it cannot be const and is held in static readonly
        /// fields; the const string copies below serve where a compile-time constant is required,
        /// such as attribute arguments or switch cases.
        /// </summary>
        public static readonly XNamespace WmsNamespace = "http://www.opengis.net/wms";
        public static readonly XNamespace OgcNamespace = "http://www.opengis.net/ogc";
        /// <summary>
        /// XLinkNamespace qualifies the href attributes read from OnlineResource elements.
        /// </summary>
        public static readonly XNamespace XLinkNamespace = "http://www.w3.org/1999/xlink";
        public static readonly XNamespace SldNamespace = "http://www.opengis.net/sld";

        public const string Wms = "http://www.opengis.net/wms";
        public const string Ogc = "http://www.opengis.net/ogc";
        public const string Xlink = "http://www.w3.org/1999/xlink";
        public const string Sld = "http://www.opengis.net/sld";
    }
}
