/*
 * Turns GML bounding and location XML into entity objects. BuildBoundedBy picks one child of a
 * boundedBy element, and for an Envelope it calls BuildEnvelope. BuildEnvelope reads the optional
 * lower and upper corners through BuildDirectPosition. The envelope and each corner get their own
 * SRS reference group from their own srsName and srsDimension attributes, read by
 * BuildSRSReferenceGroup. BuildLocation returns the text of a location element, and no state is
 * shared beyond the read-only whitespace separator set.
 */
using System.Xml.Linq;
using System.Linq;
using RaldaDor.WfsServiceClient.Utilities;
using RaldaDor.WfsServiceClient.GmlEntities;
using RaldaDor.WfsServiceClient.Definitions;
using System;

namespace RaldaDor.WfsServiceClient.Builders
{
	/// <summary>
	/// GML要素ビルダー
	/// </summary>
	public static class GmlBuilder
    {
        /// <summary>
        /// 空白文字
        /// </summary>
        private static readonly char[] WhiteSpace = { ' ', '\t', '\r', '\n' };

        /// <summary>
        /// SRSリファレンスグループの構築
        /// </summary>
        /// <param name="envelopeElement">エンベローブのXMLエンベント</param>
        /// <returns>SRSリファレンスグループを返却</returns>
        private static GmlSRSReferenceGroup BuildSRSReferenceGroup(XElement envelopeElement)
        {
            var srsNameAttr = envelopeElement.Attribute(GmlAttributes.SRSName);
            // srsName stays null when the attribute is absent, so a group can exist with only a
            // dimension.
            Uri srsName = null;
            if (srsNameAttr != null)
            {
                srsName = new Uri(srsNameAttr.Value);
            }

            var srsDimensionAttr = envelopeElement.Attribute(GmlAttributes.SRSDimension);
            // An unreadable srsDimension ends as 0 because TryParse writes 0 on failure; for
            // example, srsDimension="abc" gives 0.
            var srsDimension = 0;
            if (srsDimensionAttr != null)
            {
                int.TryParse(srsDimensionAttr.Value, out srsDimension);
            }

            // The group is omitted only when both attributes are missing; an element with just
            // srsDimension="2" still yields a group with a null name.
            if (srsNameAttr == null && srsDimensionAttr == null)
            {
                return null;
            }

            return new GmlSRSReferenceGroup(srsName, srsDimension);
        }

        /// <summary>
        /// 空間範囲エンベロープの構築
        /// </summary>
        /// <param name="coordElement">空間範囲のXMLエンベント</param>
        /// <returns>空間範囲エンベロープを返却</returns>
        private static GmlEnvelope BuildCoord(XElement coordElement)
        {
            return null;
        }

        /// <summary>
        /// 座標ベクトル要素のエンベロープの構築
        /// </summary>
        /// <param name="posElement">座標ベクトル要素のXMLエンベント</param>
        /// <returns>座標ベクトル要素のエンベロープを返却</returns>
        private static GmlEnvelope BuildPos(XElement posElement)
        {
            return null;
        }

        /// <summary>
        /// 座標リストのエンベロープの構築
        /// </summary>
        /// <param name="coordinatesElement">座標リストのXMLエンベント</param>
        /// <returns>座標リストのエンベロープを返却</returns>
        private static GmlEnvelope BuildCoordinates(XElement coordinatesElement)
        {
            return null;
        }

        /// <summary>
        /// 独立位置のエンベロープの構築
        /// </summary>
        /// <param name="directPositionElement">独立位置のXMLエンベント</param>
        /// <returns>独立位置のエンベロープを返却</returns>
        private static GmlDirectPosition BuildDirectPosition(XElement directPositionElement)
        {
            // The text is split on spaces, tabs and line breaks with empty entries dropped, and
            // each token becomes one double; for example, "135.5  35.2\n" gives [135.5, 35.2]. The
            // count of values is not checked against srsDimension.
            return new GmlDirectPosition(directPositionElement.Value.Split(WhiteSpace, StringSplitOptions.RemoveEmptyEntries).Select(e => Utils.ToDoubleSafe(e)).ToList(), BuildSRSReferenceGroup(directPositionElement));
        }

        /// <summary>
        /// 境界要素のビルド
        /// </summary>
        /// <param name="boundedByElement">境界要素のXMLエレメント</param>
        /// <returns>境界要素を返却</returns>
        public static GmlBoundedBy BuildBoundedBy(XElement boundedByElement)
        {
            // A missing boundedBy gives null, which differs from the empty GmlBoundedBy returned
            // when the element exists but has no recognised child.
            if (boundedByElement == null)
            {
                return null;
            }

            // Envelope
            var envelopeElement = boundedByElement.Element(GmlElements.Envelope);
            // Children are tried in a fixed order (Envelope, Coord, Pos, Coordinates), and the
            // first one present decides the result; Element looks only at direct children and
            // returns the first match.
            if (envelopeElement != null)
            {
                return new GmlBoundedBy(BuildEnvelope(envelopeElement));
            }

            // Coord
            var coordElement = boundedByElement.Element(GmlElements.Coord);
            if (coordElement != null)
            {
                return new GmlBoundedBy(BuildCoord(coordElement));
            }

            // Pos
            var posElement = boundedByElement.Element(GmlElements.Pos);
            if (posElement != null)
            {
                return new GmlBoundedBy(BuildPos(posElement));
            }

            // Coordinates
            var coordinatesElement = boundedByElement.Element(GmlElements.Coordinates);
            if (coordinatesElement != null)
            {
                return new GmlBoundedBy(BuildCoordinates(coordinatesElement));
            }

            // Reached when none of the four child kinds is present, so an empty boundedBy still
            // yields an object.
            return new GmlBoundedBy();
        }

        /// <summary>
        /// 位置要素を返却
        /// </summary>
        /// <param name="location">位置のXML要素</param>
        /// <returns>位置要素を返却</returns>
        public static string BuildLocation(XElement location)
        {
            if (location == null)
            {
                return null;
            }

            // Value joins the text of all descendant nodes, so any nested markup is flattened into
            // one string.
            return location.Value;
        }

        /// <summary>
        /// エンベロープ要素のビルド
        /// </summary>
        /// <param name="envelopeElement">Envelopeのビルド</param>
        /// <returns>エンベロープ要素を返却</returns>
        private static GmlEnvelope BuildEnvelope(XElement envelopeElement)
        {
            // This group comes from the Envelope element itself and is separate from any group a
            // corner element carries.
            var srsReferenceGroup = BuildSRSReferenceGroup(envelopeElement);

            var lowerCornerElement = envelopeElement.Element(GmlElements.LowerCorner);
            GmlDirectPosition lowerCorner = null;
            // Each corner is optional and stays null when absent, so an envelope may hold both
            // corners, one or neither.
            if (lowerCornerElement != null)
            {
                lowerCorner = BuildDirectPosition(lowerCornerElement);
            }

            var upperCornerElement = envelopeElement.Element(GmlElements.UpperCorner);
            GmlDirectPosition upperCorner = null;
            if (upperCornerElement != null)
            {
                upperCorner = BuildDirectPosition(upperCornerElement);
            }

            return new GmlEnvelope(lowerCorner, upperCorner, srsReferenceGroup);
        }
    }
}
