/*
 * Qualified names of the GML elements this library looks up, each formed from the namespace held
 * in GmlNamespaces. XName equality compares namespace and case-sensitive local name exactly, so an
 * element matches only if it uses that same namespace URI. GmlBuilder looks up Envelope, Coord,
 * Pos and Coordinates under boundedBy, the two corners under Envelope, and OffsetVector under
 * RectifiedGrid. The class itself is not static, but every member is a static read-only field, so
 * no instance is needed.
 */
using System.Xml.Linq;

namespace RaldaDor.GmlLib.Definitions
{
    public class GmlElements
    {
        public static readonly XName FeatureMember = GmlNamespaces.GmlNamespace + "featureMember";
        public static readonly XName FeatureMembers = GmlNamespaces.GmlNamespace + "featureMembers";
        public static readonly XName BoundedBy = GmlNamespaces.GmlNamespace + "boundedBy";
        public static readonly XName Envelope = GmlNamespaces.GmlNamespace + "Envelope";
        public static readonly XName Location = GmlNamespaces.GmlNamespace + "location";
        public static readonly XName Coord = GmlNamespaces.GmlNamespace + "coord";
        public static readonly XName Pos = GmlNamespaces.GmlNamespace + "pos";
        public static readonly XName Coordinates = GmlNamespaces.GmlNamespace + "coordinates";
        public static readonly XName LowerCorner = GmlNamespaces.GmlNamespace + "lowerCorner";
        public static readonly XName UpperCorner = GmlNamespaces.GmlNamespace + "upperCorner";
        public static readonly XName LineString = GmlNamespaces.GmlNamespace + "LineString";
        public static readonly XName PosList = GmlNamespaces.GmlNamespace + "posList";
        public static readonly XName MultiSurface = GmlNamespaces.GmlNamespace + "MultiSurface";
        public static readonly XName SurfaceMembers = GmlNamespaces.GmlNamespace + "surfaceMembers";
        public static readonly XName Polygon = GmlNamespaces.GmlNamespace + "Polygon";
        public static readonly XName Interior = GmlNamespaces.GmlNamespace + "interior";
        public static readonly XName Exterior = GmlNamespaces.GmlNamespace + "exterior";
        public static readonly XName LinearRing = GmlNamespaces.GmlNamespace + "LinearRing";
        public static readonly XName Point = GmlNamespaces.GmlNamespace + "Point";
        public static readonly XName RectifiedGrid = GmlNamespaces.GmlNamespace + "RectifiedGrid";
        public static readonly XName OffsetVector = GmlNamespaces.GmlNamespace + "offsetVector";
    }
}
