/*
 * Turns GML elements read through LINQ to XML into the library's entity objects. The public
 * builders start from a boundedBy, Envelope or RectifiedGrid element, and every corner or offset
 * vector ends in BuildDirectPosition, which turns element text into doubles. One shared helper
 * reads the reference-system attributes from whichever element is being built, so an envelope and
 * each of its corners carry separate groups. No state is kept, so calls can come in any order.
 */
using RaldaDor.GmlLib.Definitions;
using RaldaDor.GmlLib.GmlEntities;
using RaldaDor.GmlLib.Geometrics;
using RaldaDor.GmlLib.Utilities;
using System;
using System.Linq;
using System.Xml.Linq;

namespace RaldaDor.GmlLib.Builders
{
    public static class GmlBuilder
    {
        /// <summary>
        /// The only separator used for coordinate text and label lists; tabs and line breaks are
        /// not split on.
        /// </summary>
        const char WhiteSpace = ' ';

        #region Private Methods
        /// <summary>
        /// Reads the attributes from this element only, not from ancestors. Returns null unless
        /// srsName or srsDimension is present, so labels alone give no group. A missing or
        /// non-numeric srsDimension leaves 0, because int.TryParse writes 0 on failure: "3" gives 3
        /// and "abc" gives 0.
        /// </summary>
        private static GmlSRSReferenceGroup BuildSRSReferenceGroup(XElement element)
        {
            var srsName = element.Attribute(GmlAttributes.SRSName);
            Uri uri = null;

            if (srsName != null)
            {
                // The Uri constructor throws UriFormatException for a value that is not an
                // absolute URI, and this happens before the null-group check below.
                uri = new Uri(srsName.Value);
            }

            var srsDimension = element.Attribute(GmlAttributes.SRSDimension);
            int dimension = 0;

            if (srsDimension != null)
            {
                int.TryParse(srsDimension.Value, out dimension);
            }

            var axisLabels = element.Attribute(GmlAttributes.AxisLabels);
            GmlAxisLabels labels = null;

            if (axisLabels != null)
            {
                labels = new GmlAxisLabels(axisLabels.Value.Split(WhiteSpace).ToList());
            }

            var uomLabels = element.Attribute(GmlAttributes.UomLabels);
            GmlUomLabels uom = null;

            if (uomLabels != null)
            {
                uom = new GmlUomLabels(uomLabels.Value.Split(WhiteSpace).ToList());
            }

            if (srsName == null && srsDimension == null) 
                return null;

            return new GmlSRSReferenceGroup(uri, dimension, labels, uom);
        }

        private static GmlEnvelope BuildCoord(XElement coordElement)
        {
            return null;
        }

        private static GmlEnvelope BuildPos(XElement posElement)
        {
            return null;
        }

        private static GmlEnvelope BuildCoordinates(XElement coordinatesElement)
        {
            return null;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns null for a null element. Children are tried in a fixed order: envelope, then
        /// coord, then pos, then coordinates. Only the first match of the first kind found is used.
        /// With none of them, an empty GmlBoundedBy is returned, with every Has* flag false.
        /// </summary>
        public static GmlBoundedBy BuildBoundedBy(XElement boundedByElement)
        {
            if (boundedByElement == null)
                return null;

            var envelope = boundedByElement.Element(GmlElements.Envelope);
            if (envelope != null)
                return new GmlBoundedBy(BuildEnvelope(envelope));

            var coord = boundedByElement.Element(GmlElements.Coord);
            if (coord != null)
                return new GmlBoundedBy(BuildCoord(coord));

            var pos = boundedByElement.Element(GmlElements.Pos);
            if (pos != null)
                return new GmlBoundedBy(BuildPos(pos));

            var coordinates = boundedByElement.Element(GmlElements.Coordinates);
            if (coordinates != null)
                return new GmlBoundedBy(BuildCoordinates(coordinates));

            return new GmlBoundedBy();
        }

        /// <summary>
        /// Returns the concatenated text of the element and its descendants, or null for a null
        /// element.
        /// </summary>
        public static string BuildLocation(XElement location)
        {
            if (location == null)
                return null;

            return location.Value;
        }

        /// <summary>
        /// Corners are built from their own attributes, so a corner's group is null unless that
        /// corner declares srsName or srsDimension; an absent corner stays null.
        /// </summary>
        public static GmlEnvelope BuildEnvelope(XElement envelopeElement)
        {
            GmlSRSReferenceGroup srsReferenceGroup = BuildSRSReferenceGroup(envelopeElement);

            var lowerCornerElement = envelopeElement.Element(GmlElements.LowerCorner);
            GmlDirectPosition lowerCorner = null;
            if (lowerCornerElement != null)
                lowerCorner = BuildDirectPosition(lowerCornerElement);

            var upperCornerElement = envelopeElement.Element(GmlElements.UpperCorner);
            GmlDirectPosition upperCorner = null;
            if (upperCornerElement != null)
                upperCorner = BuildDirectPosition(upperCornerElement);

            return new GmlEnvelope(lowerCorner, upperCorner, srsReferenceGroup);
        }

        public static GmlDirectPosition BuildDirectPosition(XElement directPositionElement)
        {
            // "10.5 20" becomes [10.5, 20.0]; a token that does not parse becomes 0 instead of
            // failing.
            var list = directPositionElement.Value.Split(WhiteSpace).Select(e => Utils.ToDoubleSafe(e)).ToList();

            return new GmlDirectPosition(list, BuildSRSReferenceGroup(directPositionElement));
        }

        /// <summary>
        /// Dimension comes from the unqualified dimension attribute and is 0 when absent or not an
        /// integer. Every offsetVector child becomes a vector, in document order.
        /// </summary>
        public static GmlGrid BuildRectifiedGrid(XElement rectifiedGridElement)
        {
            var dimensionAttribute = rectifiedGridElement.Attribute(GmlAttributes.Dimension);
            int dimension = 0;
            if (dimensionAttribute != null)
                int.TryParse(dimensionAttribute.Value, out dimension);

            var vectors = rectifiedGridElement.Elements(GmlElements.OffsetVector).Select(e => BuildVector(e)).ToList();

            return new GmlRectifiedGrid(dimension, vectors);
        }

        public static GmlVector BuildVector(XElement vectorElement)
        {
            return new GmlVector(BuildDirectPosition(vectorElement));
        }
        #endregion
    }
}
