/*
 * Attribute names looked up by GmlBuilder. All have no namespace except Id, which matches only the
 * id attribute in the GML namespace.
 */
using System.Xml.Linq;

namespace RaldaDor.GmlLib.Definitions
{
    public static class GmlAttributes
    {
        public static readonly XName SRSName = "srsName";
        public static readonly XName SRSDimension = "srsDimension";
        public static readonly XName AxisLabels = "axisLabels";
        public static readonly XName UomLabels = "uomLabels";
        public static readonly XName Id = GmlNamespaces.GmlNamespace + "id";
        public static readonly XName Dimension = "dimension";
    }
}
