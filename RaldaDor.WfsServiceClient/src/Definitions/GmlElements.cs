/*
 * Holds the fully qualified XML element names for GML content, each built by joining the GML
 * namespace with a local name. These names cover feature members, bounding boxes and envelopes,
 * positions, and line, polygon, ring, multi-surface and point geometry. Because each value is an
 * XName, it can be compared directly against parsed or built LINQ to XML elements.
 */
using System.Xml.Linq;

namespace RaldaDor.WfsServiceClient.Definitions
{
    /// <summary>
    /// Unlike the other definition holders, this class is not static and has a public constructor,
    /// yet all its members are static, so instances carry no state.
    /// </summary>
    public class GmlElements
    {
        public GmlElements()
        {
        }

        public static readonly XName FeatureMember = WfsNamespaces.GmlNamespace + "featureMember";
        public static readonly XName FeatureMembers = WfsNamespaces.GmlNamespace + "featureMembers";
        public static readonly XName BoundedBy = WfsNamespaces.GmlNamespace + "boundedBy";
        public static readonly XName Envelope = WfsNamespaces.GmlNamespace + "Envelope";
        public static readonly XName Location = WfsNamespaces.GmlNamespace + "location";
        public static readonly XName Coord = WfsNamespaces.GmlNamespace + "coord";
        public static readonly XName Pos = WfsNamespaces.GmlNamespace + "pos";
        public static readonly XName Coordinates = WfsNamespaces.GmlNamespace + "coordinates";
        /// <summary>
        /// The corner names are the GML-namespaced forms. The WFS capabilities corners in
        /// WfsElements are plain local strings.
        /// </summary>
        public static readonly XName LowerCorner = WfsNamespaces.GmlNamespace + "lowerCorner";
        public static readonly XName UpperCorner = WfsNamespaces.GmlNamespace + "upperCorner";
        public static readonly XName LineString = WfsNamespaces.GmlNamespace + "LineString";
        public static readonly XName PosList = WfsNamespaces.GmlNamespace + "posList";
        public static readonly XName MultiSurface = WfsNamespaces.GmlNamespace + "MultiSurface";
        public static readonly XName SurfaceMembers = WfsNamespaces.GmlNamespace + "surfaceMembers";
        public static readonly XName Polygon = WfsNamespaces.GmlNamespace + "Polygon";
        public static readonly XName Interior = WfsNamespaces.GmlNamespace + "interior";
        public static readonly XName Exterior = WfsNamespaces.GmlNamespace + "exterior";
        public static readonly XName LinearRing = WfsNamespaces.GmlNamespace + "LinearRing";
        public static readonly XName Point = WfsNamespaces.GmlNamespace + "Point";
    }
}
