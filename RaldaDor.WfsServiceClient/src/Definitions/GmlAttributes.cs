/*
 * Holds the XML attribute names used for GML geometry: two unqualified reference-system names and
 * a GML-namespaced id.
 */
using System.Xml.Linq;

namespace RaldaDor.WfsServiceClient.Definitions
{
    public static class GmlAttributes
    {
        public static readonly XName SRSName = "srsName";
        public static readonly XName SRSDimension = "srsDimension";

        public static readonly XName Id = WfsNamespaces.GmlNamespace + "id";
    }
}
