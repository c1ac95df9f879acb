/*
 * Reads a capabilities element's FeatureTypeList into WfsFeatureTypes. Each wfs FeatureType
 * becomes a WfsFeatureType with name, title, abstract, SRS data, operations, output formats and
 * two kinds of bounding box. The list-level operations are read separately from the
 * FeatureTypeList element itself. Any exception thrown while building, such as a malformed SRS
 * URI, is passed to WfsClientErrors with BuildFeatureTypesError, and the method then returns null.
 */
namespace RaldaDor.WfsServiceClient.Builders
{
    using System.Linq;
    using System.Xml.Linq;

    using WfsEntities;
    using Definitions;
    using Errors;

    public class WfsFeatureTypesBuilder
    {
        public WfsFeatureTypesBuilder() { }

        public WfsFeatureTypes Build(XElement element)
        {
            return BuildFeatureTypes(element);
        }

        private WfsFeatureTypes BuildFeatureTypes(XElement element)
        {
            try
            {
                XNamespace wfsNS = "http://www.opengis.net/wfs";

                var list = element.Element(wfsNS + "FeatureTypeList");

                // With no FeatureTypeList child, null is returned without reporting an error.
                if (list != null)
                {
                    // An exception from any single feature type ends the whole build, so one bad
                    // entry loses every type.
                    var featureTypes = list.Elements(wfsNS + "FeatureType").Select(e => BuildFeatureType(e)).ToList();

                    var operationsBuilder = new WfsOperationsBuilder();
                    return new WfsFeatureTypes(featureTypes, operationsBuilder.Build(list));
                }
            }
            catch (System.Exception e)
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.BuildFeatureTypesError, e);
            }

            return null;
        }

        private WfsFeatureType BuildFeatureType(XElement featureType)
        {
            XNamespace wfsNS = "http://www.opengis.net/wfs";

            // A missing Name, Title or Abstract gives an empty string, never null.
            string name = string.Empty;
            var featureTypeName = featureType.Element(wfsNS + "Name");
            if (featureTypeName != null)
            {
                name = featureTypeName.Value;
            }

            string title = string.Empty;
            var featureTypeTitle = featureType.Element(wfsNS + "Title");
            if (featureTypeTitle != null)
            {
                title = featureTypeTitle.Value;
            }

            string documentAbstract = string.Empty;
            var abstractElement = featureType.Element(wfsNS + "Abstract");
            if (abstractElement != null)
            {
                documentAbstract = abstractElement.Value;
            }

            var defaultSrs = BuildDefaultSRS(featureType);


            // OtherSRS is left null, even if OtherSRS elements exist, when the default is null or
            // its IsSRS is false.
            WfsOtherSRS otherSrs = null;
            if (defaultSrs != null && defaultSrs.IsSRS)
            {
                otherSrs = BuildOtherSRS(featureType);
            }

            var operationBuilder = new WfsOperationsBuilder();

            // Output formats may be null, while both bounding-box collections are always created,
            // empty when no boxes are present.
            return new WfsFeatureType(name, title, documentAbstract, defaultSrs, otherSrs, operationBuilder.Build(featureType), BuildOutputFormats(featureType), BuildWGS84BoundingBoxes(featureType), BuildLatLongBoundingBoxes(featureType));

        }

        /// <summary>
        /// A DefaultSRS element gives a WfsSRS built from its text, which System.Uri must accept as
        /// an absolute URI or it throws. Without DefaultSRS, NoSRS gives a WfsNoSRS and otherwise
        /// null is returned. When both elements are present, DefaultSRS wins.
        /// </summary>
        private WfsSRS BuildDefaultSRS(XElement featureType)
        {
            XNamespace wfsNS = "http://www.opengis.net/wfs";

            if (featureType.Element(wfsNS + "DefaultSRS") == null)
            {
                if (featureType.Element(wfsNS + "NoSRS") == null)
                {
                    return null;
                }

                return new WfsNoSRS();
            }
            
            return new WfsSRS(new System.Uri(featureType.Element(wfsNS + "DefaultSRS").Value));
        }

        private WfsOtherSRS BuildOtherSRS(XElement featureType)
        {
            XNamespace wfsNS = "http://www.opengis.net/wfs";

            var otherSrsElement = featureType.Element(wfsNS + "OtherSRS");

            // The single-element check only guards against absence; every OtherSRS sibling is then
            // collected in document order.
            if (otherSrsElement != null)
            {
                // Each OtherSRS element holds one URI.
                return new WfsOtherSRS(featureType.Elements(wfsNS + "OtherSRS").Select(e => new WfsSRS(new System.Uri(e.Value))).ToList());
            }

            return null;
        }

        private WfsOutputFormats BuildOutputFormats(XElement featureType)
        {
            XNamespace wfsNS = "http://www.opengis.net/wfs";

            var outputFormatsElement = featureType.Element(wfsNS + "OutputFormats");

            if (outputFormatsElement != null)
            {
                // An OutputFormats element with no Format children gives an empty list, while a
                // missing OutputFormats gives null.
                return new WfsOutputFormats(outputFormatsElement.Elements(wfsNS + "Format").Select(e => new WfsFormat(e.Value)).ToList());
            }

            return null;
        }

        /// <summary>
        /// These boxes are read from the OWS namespace, not WFS. Missing crs or dimensions
        /// attributes become empty strings, and corners stay as raw text, not parsed numbers.
        /// </summary>
        private WfsWGS84BoundingBoxes BuildWGS84BoundingBoxes(XElement featureType)
        {
            var list = new System.Collections.Generic.List<WfsWGS84BoundingBox>();

            XNamespace ows = "http://www.opengis.net/ows";

            var wgs84BoundingBoxes = featureType.Elements(ows + "WGS84BoundingBox");
            foreach (var wgs84BoundingBoxElement in wgs84BoundingBoxes)
            {
                var crs = wgs84BoundingBoxElement.Attribute("crs") != null ? wgs84BoundingBoxElement.Attribute("crs").Value : string.Empty;
                var dimensions = wgs84BoundingBoxElement.Attribute("dimensions") != null ? wgs84BoundingBoxElement.Attribute("dimensions").Value : string.Empty;
                var lowerCorner = BuildLowerCorner(wgs84BoundingBoxElement);
                var upperCorner = BuildUpperCorner(wgs84BoundingBoxElement);

                list.Add(new WfsWGS84BoundingBox(crs, dimensions, lowerCorner, upperCorner));
            }

            return new WfsWGS84BoundingBoxes(list);
        }

        /// <summary>
        /// The bounds are kept as attribute strings, with a missing one becoming empty. The names
        /// minx, miny, maxx and maxy must match in lower case.
        /// </summary>
        private WfsLatLongBoundingBoxes BuildLatLongBoundingBoxes(XElement featureType)
        {
            var list = new System.Collections.Generic.List<WfsLatLongBoundingBox>();

            XNamespace wfsNS = "http://www.opengis.net/wfs";

            var latlongBoundingBoxes = featureType.Elements(wfsNS + "LatLongBoundingBox");
            foreach (var latlongBoundingBoxElement in latlongBoundingBoxes)
            {
                var minX = latlongBoundingBoxElement.Attribute("minx") == null ? string.Empty : latlongBoundingBoxElement.Attribute("minx").Value;
                var minY = latlongBoundingBoxElement.Attribute("miny") == null ? string.Empty : latlongBoundingBoxElement.Attribute("miny").Value;
                var maxX = latlongBoundingBoxElement.Attribute("maxx") == null ? string.Empty : latlongBoundingBoxElement.Attribute("maxx").Value;
                var maxY = latlongBoundingBoxElement.Attribute("maxy") == null ? string.Empty : latlongBoundingBoxElement.Attribute("maxy").Value;
                list.Add(new WfsLatLongBoundingBox(minX, minY, maxX, maxY));
            }

            return new WfsLatLongBoundingBoxes(list);
        }

        /// <summary>
        /// Returns the raw corner text, or an empty string when the element is missing.
        /// </summary>
        private string BuildUpperCorner(XElement wgs84BoundingBoxElement)
        {
            XNamespace ows = "http://www.opengis.net/ows";

            var upperCornerElement = wgs84BoundingBoxElement.Element(ows + "UpperCorner");
            if (upperCornerElement != null)
            {
                return upperCornerElement.Value;
            }

            return string.Empty;
        }

        private string BuildLowerCorner(XElement wgs84BoundingBoxElement)
        {
            XNamespace ows = "http://www.opengis.net/ows";

            var lowerCornerElement = wgs84BoundingBoxElement.Element(ows + "LowerCorner");
            if (lowerCornerElement != null)
            {
                return lowerCornerElement.Value;
            }

            return string.Empty;
        }
    }
}
