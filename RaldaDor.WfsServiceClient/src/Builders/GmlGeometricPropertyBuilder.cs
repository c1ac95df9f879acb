/*
 * Converts GML geometry properties into entity objects. Build chooses a builder by the declared
 * property type, and each builder walks the property's child elements: curves become line strings,
 * multi-surfaces become lists of polygon surfaces, geometry properties collect points and
 * polygons, and point properties hold one point. Coordinate text is split on whitespace and mapped
 * by position, with index 0 going to x, 1 to y and 2 to z. A single pos becomes one point in
 * GetPointFromPos, and a posList is cut into groups of srsDimension tokens in GetPointsFromPosList
 * and GetPoints. Missing attributes fall back to an empty srsName or a zero dimension, and missing
 * parts become null.
 */
using System.Xml.Linq;
using System.Collections.Generic;
using RaldaDor.WfsServiceClient.Geometrics;
using RaldaDor.WfsServiceClient.GmlEntities;
using RaldaDor.WfsServiceClient.Definitions;
using RaldaDor.WfsServiceClient.Utilities;
using System.Linq;
using System;

namespace RaldaDor.WfsServiceClient.Builders
{
	/// <summary>
	/// GMLGeometricPropertyクラスのビルダー
	/// </summary>
	public static class GmlGeometricPropertyBuilder
    {
        /// <summary>
        /// 空白文字
        /// </summary>
        private static readonly char[] WhiteSpace = { ' ', '\t', '\r', '\n' };

        /// <summary>
        /// Xインデックスを判定する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>Xインデックスの場合はtrue</returns>
        private static bool IsXIndex(int index)
        {
            // Positions 3 and above match none of these three tests, so a fourth or later ordinate
            // is read past but not stored.
            return index == 0;
        }

        /// <summary>
        /// Yインデックスを判定する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>Yインデックスの場合はtrue</returns>
        private static bool IsYIndex(int index)
        {
            return index == 1;
        }

        /// <summary>
        /// Zインデックスを判定する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <returns>Zインデックスの場合はtrue</returns>
        private static bool IsZIndex(int index)
        {
            return index == 2;
        }

        /// <summary>
        /// 曲線プロパティタイプからGMLプロパティを生成
        /// </summary>
        /// <param name="curvePropertyTypeElement">曲線プロパティタイプのXML先頭要素</param>
        /// <param name="type">プロパティのタイプ</param>
        /// <returns>GMLプロパティを返却</returns>
        private static GmlProperty BuildFromCurvePropertyType(XElement curvePropertyTypeElement, string type)
        {
            // Only LineString children are read, each adding one entry in document order; any
            // other child of the curve property is skipped.
            var lineStrings = new List<GmlGeometric>();

            foreach (var element in curvePropertyTypeElement.Elements())
            {
                if(element.Name == GmlElements.LineString)
                {
                    // srsName falls back to an empty string rather than null when the attribute is
                    // missing.
                    var srsName = string.Empty;
                    var srsNameAttr = element.Attribute(GmlAttributes.SRSName);
                    if(srsNameAttr != null)
                    {
                        srsName = srsNameAttr.Value;
                    }

                    var posList = element.Element(GmlElements.PosList);

                    // The dimension is taken from the posList, not the LineString; with no posList
                    // the line string is still added, with null points.
                    var srsDimensionAttr = posList?.Attribute(GmlAttributes.SRSDimension);
                    var srsDimension = 0;
                    if (srsDimensionAttr != null)
                    {
                        int.TryParse(srsDimensionAttr.Value, out srsDimension);
                    }
                    
                    GeometricPoints points = null;
                    if (posList != null)
                    {
                        // The LineString itself is passed, and GetPointsFromPosList finds the
                        // posList again and rereads its srsDimension.
                        points = GetPointsFromPosList(element, srsDimension);
                    }

                    lineStrings.Add(new GmlLineString(srsName, points));
                }
            }

            // The property is named by the local name of its own element, without the namespace.
            return new GmlCurveProperty(curvePropertyTypeElement.Name.LocalName, type, lineStrings);
        }

        /// <summary>
        /// マルチサーフェスプロパティタイプからGMLプロパティを生成
        /// </summary>
        /// <param name="multiSurfacePropertyTypeElement">マルチサーフェスプロパティタイプのXML先頭要素</param>
        /// <param name="type">プロパティのタイプ</param>
        /// <returns>GMLプロパティを返却</returns>
        private static GmlProperty BuildFromMultiSurfacePropertyType(XElement multiSurfacePropertyTypeElement, string type)
        {
            var multiSurfaces = new List<GmlGeometric>();

            foreach (var element in multiSurfacePropertyTypeElement.Elements())
            {
                // A MultiSurface adds an entry only if it also has a surfaceMembers child; without
                // one it is dropped entirely.
                if (element.Name == GmlElements.MultiSurface)
                {
                    var srsName = string.Empty;
                    var srsNameAttr = element.Attribute(GmlAttributes.SRSName);
                    if (srsNameAttr != null)
                    {
                        srsName = srsNameAttr.Value;
                    }

                    var surfaceMembers = element.Element(GmlElements.SurfaceMembers);
                    if (surfaceMembers != null)
                    {
                        // Each member element gives one list entry, and a member that is not a
                        // Polygon adds null, so the list length equals the number of member
                        // elements.
                        var surfaces = surfaceMembers.Elements().Select(e => BuildFromSurfaceType(e)).ToList();
                        multiSurfaces.Add(new GmlMultiSurface(srsName, new GmlSurfaceMembers(surfaces)));
                    }
                }
            }

            return new GmlMultiSurfaceProperty(multiSurfacePropertyTypeElement.Name.LocalName, type, multiSurfaces);
        }

        /// <summary>
        /// 曲面プロパティから曲面を生成
        /// </summary>
        /// <param name="surfaceElement">曲面要素のXML先頭要素</param>
        /// <returns>曲面を返却</returns>
        private static GmlSurface BuildFromSurfaceType(XElement surfaceElement)
        {
            // Only Polygon is handled; any other surface element gives null.
            if (surfaceElement.Name == GmlElements.Polygon)
            {
                return BuildFromPolygonType(surfaceElement);
            }

            return null;
        }

        /// <summary>
        /// ポリゴンタイプから曲面を生成
        /// </summary>
        /// <param name="polygonElement">ポリゴン要素のXML先頭要素</param>
        /// <returns>曲面を返却</returns>
        private static GmlSurface BuildFromPolygonType(XElement polygonElement)
        {
            // Element returns only the first interior child, so a polygon with several interior
            // rings keeps just the first.
            var interiorElement = polygonElement.Element(GmlElements.Interior);
            GmlInterior interior = null;
            if (interiorElement != null)
            {
                interior = BuildFromInteriorType(interiorElement);
            }

            var exteriorElement = polygonElement.Element(GmlElements.Exterior);
            GmlExterior exterior = null;
            if (exteriorElement != null)
            {
                exterior = BuildFromExteriorType(exteriorElement);
            }

            // Either ring may be null when its element or its LinearRing child is missing.
            return new GmlPolygon(interior, exterior);
        }

        /// <summary>
        /// 外観タイプから外観を生成
        /// </summary>
        /// <param name="exteriorElement">外観要素のXML先頭要素</param>
        /// <returns>外観を返却</returns>
        private static GmlExterior BuildFromExteriorType(XElement exteriorElement)
        {
            // An exterior without a LinearRing child gives null rather than an empty exterior.
            var linearRingElement = exteriorElement.Element(GmlElements.LinearRing);
            if (linearRingElement != null)
            {
                return new GmlExterior(BuildFromLinearRingType(linearRingElement));
            }

            return null;
        }

        /// <summary>
        /// 内観タイプから内観を生成
        /// </summary>
        /// <param name="interiorElement">内観要素のXML先頭要素</param>
        /// <returns>内観を返却</returns>
        private static GmlInterior BuildFromInteriorType(XElement interiorElement)
        {
            var linearRingElement = interiorElement.Element(GmlElements.LinearRing);
            if (linearRingElement != null)
            {
                return new GmlInterior(BuildFromLinearRingType(linearRingElement));
            }

            return null;
        }

        /// <summary>
        /// 直線リングタイプから直線リングを生成
        /// </summary>
        /// <param name="linearRingElement">直線リング要素のXML先頭要素</param>
        /// <returns>直線リングを返却</returns>
        private static GmlRing BuildFromLinearRingType(XElement linearRingElement)
        {
            // The ring's own srsDimension is only a fallback; GetPointsFromPosList replaces it
            // with the posList's attribute when that is present.
            var srsDimension = 0;
            var srsDimensionAttr = linearRingElement.Attribute(GmlAttributes.SRSDimension);
            if (srsDimensionAttr != null)
            {
                int.TryParse(srsDimensionAttr.Value, out srsDimension);
            }

            var posList = linearRingElement.Element(GmlElements.PosList);
            if (posList != null)
            {
                // The ring can still wrap null points when the dimension resolves to zero or less,
                // for example when neither the ring nor the posList has srsDimension.
                return new GmlLinearRing(GetPointsFromPosList(linearRingElement, srsDimension));
            }

            return null;
        }

        /// <summary>
        /// ポイントタイプからポイントを生成
        /// </summary>
        /// <param name="pointElement">ポイント要素のXML先頭要素</param>
        /// <returns>ポイントを返却</returns>
        private static GmlPoint BuildFromPointType(XElement pointElement)
        {
            var srsName = string.Empty;
            var srsNameAttr = pointElement.Attribute(GmlAttributes.SRSName);
            if (srsNameAttr != null)
            {
                srsName = srsNameAttr.Value;
            }

            // A Point without pos still gives a GmlPoint, holding a null point.
            var posElement = pointElement.Element(GmlElements.Pos);
            GeometricPoint geometricPoint = null;
            if (posElement != null)
            {
                geometricPoint = GetPointFromPos(posElement);
            }

            return new GmlPoint(srsName, geometricPoint);
        }

        /// <summary>
        /// ジオメトリプロパティタイプからGMLプロパティを生成
        /// </summary>
        /// <param name="geometryTypeElement">ジオメトリプロパティタイプのXML先頭要素</param>
        /// <param name="type">プロパティのタイプ</param>
        /// <returns>GMLプロパティを返却</returns>
        private static GmlProperty BuildFromGeometryType(XElement geometryTypeElement, string type)
        {
            var geometricElements = new List<GmlGeometric>();
            foreach (var element in geometryTypeElement.Elements())
            {
                // Only Point and Polygon children are kept, in document order; other geometry
                // kinds are skipped and can leave the list empty.
                if (element.Name == GmlElements.Point)
                {
                    geometricElements.Add(BuildFromPointType(element));
                }
                else if(element.Name == GmlElements.Polygon)
                {
                    geometricElements.Add(BuildFromPolygonType(element));
                }
            }

            return new GmlGeometryProperty(geometryTypeElement.Name.LocalName, type, geometricElements);
        }

        /// <summary>
        /// ポイントプロパティタイプからGMLプロパティを生成
        /// </summary>
        /// <param name="pointTypeElement">ポイントプロパティタイプのXML先頭要素</param>
        /// <param name="type">プロパティのタイプ</param>
        /// <returns>GMLプロパティを返却</returns>
        private static GmlProperty BuildFromPointPropertyType(XElement pointTypeElement, string type)
        {
            GmlPoint gmlPoint = null;
            var pointElement = pointTypeElement.Element(GmlElements.Point);
            if (pointElement != null)
            {
                var srsName = string.Empty;
                var srsNameAttr = pointElement.Attribute(GmlAttributes.SRSName);
                if (srsNameAttr != null)
                {
                    srsName = srsNameAttr.Value;
                }

                var posElement = pointElement.Element(GmlElements.Pos);
                // Unlike BuildFromPointType, a Point without pos leaves gmlPoint null here, so the
                // property holds no point object at all.
                if (posElement != null)
                {
                    gmlPoint = new GmlPoint(srsName, GetPointFromPos(posElement));
                }
            }

            // A property element with no Point child also gives a property with a null point.
            return new GmlPointProperty(pointTypeElement.Name.LocalName, type, gmlPoint);
        }

        /// <summary>
        /// 演算位置を返却
        /// </summary>
        /// <param name="element">XMLエレメント</param>
        /// <returns>演算位置</returns>
        private static GeometricPoint GetPointFromPos(XElement element)
        {
            // Tokens are mapped by position, and the dimension passed on is the full token count.
            // For example, "135.5 35.2" gives dimension 2 with z left at 0, and "1 2 3 4" gives
            // dimension 4 with x 1, y 2, z 3 and the 4 dropped.
            var list = element.Value.Trim().Split(WhiteSpace, StringSplitOptions.RemoveEmptyEntries);
            var x = 0.0;
            var y = 0.0;
            var z = 0.0;

            for (var i = 0; i < list.Length; i++)
            {
                if (IsXIndex(i))
                {
                    x = Utils.ToDoubleSafe(list[i]);
                }
                else if (IsYIndex(i))
                {
                    y = Utils.ToDoubleSafe(list[i]);
                }
                else if (IsZIndex(i))
                {
                    z = Utils.ToDoubleSafe(list[i]);
                }
            }

            return new GeometricPoint(list.Length, x, y, z);
        }

        /// <summary>
        /// 演算位置リストから演算位置を生成
        /// </summary>
        /// <param name="element">XMLエレメント</param>
        /// <param name="srsDimension">値の数</param>
        /// <returns>演算位置リストを返却</returns>
        private static GeometricPoints GetPointsFromPosList(XElement element, int srsDimension)
        {
            // The posList is looked up under the given parent, and its own srsDimension attribute
            // takes priority over the value passed in.
            var posListElement = element.Element(GmlElements.PosList);
            if (posListElement != null)
            {
                var srsDimensionAttr = posListElement.Attribute(GmlAttributes.SRSDimension);
                if (srsDimensionAttr != null)
                {
                    // TryParse writes 0 on failure, so an unreadable attribute overrides a valid
                    // fallback; for example, ring srsDimension="3" with posList srsDimension="x"
                    // ends as 0 and returns null.
                    int.TryParse(srsDimensionAttr.Value, out srsDimension);
                }

                // A dimension of zero or less returns null, which also keeps GetPoints from
                // looping with a step of zero.
                if (srsDimension > 0)
                {
                    return GetPoints(posListElement.Value, srsDimension);
                }
            }

            return null;
        }

        /// <summary>
        /// 演算位置を返却
        /// </summary>
        /// <param name="content">内容</param>
        /// <param name="srsDimension">値の数</param>
        /// <returns>演算位置を返却</returns>
        private static GeometricPoints GetPoints(string content, int srsDimension)
        {
            var points = new List<GeometricPoint>();
            // Expects the token count to be a whole multiple of srsDimension, since each group
            // reads srsDimension consecutive tokens.
            var list = content.Trim().Split(WhiteSpace, StringSplitOptions.RemoveEmptyEntries);

            // Each pass consumes one group. For example, "1 2 3 4 5 6" with dimension 3 gives
            // (1,2,3) and (4,5,6), and with dimension 2 gives (1,2), (3,4) and (5,6) with z left
            // at 0.
            for (var i = 0; i < list.Length; i = i + srsDimension)
            {
                var x = 0.0;
                var y = 0.0;
                var z = 0.0;

                for (var iDimension = 0;  iDimension < srsDimension; iDimension++)
                {
                    if (IsXIndex(iDimension))
                    {
                        x = Utils.ToDoubleSafe(list[i + iDimension]);
                    }
                    else if (IsYIndex(iDimension))
                    {
                        y = Utils.ToDoubleSafe(list[i + iDimension]);
                    }
                    else if (IsZIndex(iDimension))
                    {
                        z = Utils.ToDoubleSafe(list[i + iDimension]);
                    }
                }

                // Each point records the declared dimension, so a 2D point's z of 0 can be told
                // apart from a stored zero height.
                points.Add(new GeometricPoint(srsDimension, x, y, z));
            }

            return new GeometricPoints(srsDimension, points);
        }

        /// <summary>
        /// GMLプロパティを生成する
        /// </summary>
        /// <param name="element">XMLエレメント</param>
        /// <param name="type">プロパティのタイプ</param>
        /// <returns>GMLプロパティを返却</returns>
        public static GmlProperty Build(XElement element, string type)
        {
            // Types are compared against the prefixed GML type names in this order, and the first
            // match decides the builder; an unmatched type gives null.
            if (GmlPropertyTypes.IsType(type, "gml:CurvePropertyType"))
            {
                return BuildFromCurvePropertyType(element, type);
            }
            else if (GmlPropertyTypes.IsType(type, "gml:MultiSurfacePropertyType"))
            {
                return BuildFromMultiSurfacePropertyType(element, type);
            }
            else if (GmlPropertyTypes.IsType(type, "gml:GeometryPropertyType"))
            {
                return BuildFromGeometryType(element, type);
            }
            else if (GmlPropertyTypes.IsType(type, "gml:PointPropertyType"))
            {
                return BuildFromPointPropertyType(element, type);
            }

            return null;
        }
    }
}
