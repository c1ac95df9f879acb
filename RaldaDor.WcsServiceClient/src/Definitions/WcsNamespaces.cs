/*
 * Holds the WCS and OGC namespace URIs both as strings and as XNamespace values built once from
 * those strings.
 */
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Definitions
{
    /// <summary>
    /// Provides all WCS namespaces strings.
    /// </summary>
    public class WcsNamespaces
    {
        public const string Wcs = "http://www.opengis.net/wcs";
        public const string Ogc = "http://www.opengis.net/ogc";
        public static readonly XNamespace WcsNamespace = Wcs;
        public static readonly XNamespace OgcNamespace = Ogc;        
    }
}
