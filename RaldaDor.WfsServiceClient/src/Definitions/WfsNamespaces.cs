/*
 * Defines the XML namespace URIs, their usual prefixes and relative schema locations for WFS, GML,
 * OGC filter, OWS and XML Schema. Each URI is also exposed as an XNamespace, so an XName can be
 * formed by addition, for example GmlNamespace + "pos".
 */
using System.Xml.Linq;

namespace RaldaDor.WfsServiceClient.Definitions
{
    public static class WfsNamespaces
    {
        /// <summary>
        /// Plain string constants can be used in attribute values and switch cases. The XNamespace
        /// fields below wrap the same URIs.
        /// </summary>
        public const string Wfs = "http://www.opengis.net/wfs";
        public const string Gml = "http://www.opengis.net/gml";
        /// <summary>
        /// W3c and Xsd hold the same URI, so their XNamespace forms are equal.
        /// </summary>
        public const string W3c = "http://www.w3.org/2001/XMLSchema";
        public const string Ows = "http://www.opengis.net/ows";
        public const string Ogc = "http://www.opengis.net/ogc";
        public const string Xsd = "http://www.w3.org/2001/XMLSchema";
        public const string XsdInstance = "http://www.w3.org/2001/XMLSchema-instance";

        //namespace prefix
        public const string WfsPrefix = "wfs";
        /// <summary>
        /// The xsi prefix listed below pairs with the schema-instance URI, not with the Xsd
        /// constant.
        /// </summary>
        public const string GmlPrefix = "gml";
        public const string OgcPrefix = "ogc";
        public const string XsdPrefix = "xsi";

        //XSD locations
        public const string WfsXsdLocation = "../wfs/1.1.0/WFS.xsd";
        /// <summary>
        /// These schema locations are relative paths. They resolve only against a base location of
        /// the caller's choosing.
        /// </summary>
        public const string GmlXsdLocation = "../gml/3.1.1/base/gml.xsd";
        public const string OgcFilterXsdLocation = "../filter/1.1.0/filter.xsd";

        //XNamespace standard pattern
        public static readonly XNamespace WfsNamespace = Wfs;
        /// <summary>
        /// These are static readonly fields, initialised through the implicit string-to-XNamespace
        /// conversion.
        /// </summary>
        public static readonly XNamespace GmlNamespace = Gml;
        public static readonly XNamespace W3cNamespace = W3c;
        public static readonly XNamespace OwsNamespace = Ows;
        public static readonly XNamespace OgcNamespace = Ogc;
        public static readonly XNamespace XsdNamespace = Xsd;
        public static readonly XNamespace XsdInstanceNamespace = XsdInstance;
    }
}
