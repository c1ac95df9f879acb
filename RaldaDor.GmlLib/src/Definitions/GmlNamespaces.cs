/*
 * The GML namespace URI, its usual prefix, a relative schema path, and the XNamespace that element
 * names are built from.
 */
using System.Xml.Linq;

namespace RaldaDor.GmlLib.Definitions
{
    public static class GmlNamespaces
    {
        public const string Gml = "http://www.opengis.net/gml";
        public const string GmlPrefix = "gml";
        public const string GmlXsdLocation = @"../gml/3.1.1/base/gml.xsd";
        public static readonly XNamespace GmlNamespace = Gml;
    }
}
