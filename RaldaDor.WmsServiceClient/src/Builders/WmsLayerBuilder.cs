/*
 * Turns a WMS Layer element into a WmsLayer tree. BuildLayer reads the scalar fields with
 * defaults, hands keywords, CRSs, bounding boxes, authority URL, identifier and styles to their
 * own builders, then builds the child layers by calling a fresh WmsLayerBuilder on each nested
 * Layer. Once the parent object exists, its children are linked back to it and given the parent's
 * styles and CRSs, so each subtree is finished depth-first before its parent is wired up.
 */
using RaldaDor.WmsServiceClient.Utilities;
using RaldaDor.WmsServiceClient.WmsEntities;
using System;
using System.Linq;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsLayerBuilder
    {



         

        private WmsLayer BuildLayer(XElement layerElement)
        {

            XNamespace ns = "http://www.opengis.net/wms";


            // Name, Title and Abstract default to an empty string when missing; Value joins all
            // descendant text without trimming.
            XElement nameElement = layerElement.Element(ns + "Name");
            string name = string.Empty;
            if (nameElement != null)
            {
                name = nameElement.Value;
            }
            XElement titleElement = layerElement.Element(ns + "Title");
            string title = string.Empty;
            if (titleElement != null)
            {
                title = titleElement.Value;
            }
            XElement abstractElement = layerElement.Element(ns + "Abstract");
            string @abstract = string.Empty;
            if (abstractElement != null)
            {
                @abstract = abstractElement.Value;
            }
            // Flags and the cascade count default to false and 0 when their attributes are absent,
            // and are otherwise converted by the Utilities extension methods.
            XAttribute queryableAttribute = layerElement.Attribute("queryable");
            bool queryable = false;
            if (queryableAttribute != null)
            {
                queryable = queryableAttribute.Value.ToBoolSafe();
            }
            XAttribute opaqueAttribute = layerElement.Attribute("opaque");
            bool opaque = false;
            if (opaqueAttribute != null)
            {
                opaque = opaqueAttribute.Value.ToBoolSafe();
            }
            XAttribute cascadedAttribute = layerElement.Attribute("cascaded");
            int cascaded = 0;
            if (cascadedAttribute != null)
            {
                cascaded = cascadedAttribute.Value.ToIntSafe();
            }
            XElement keywordListElement = layerElement.Element(ns + "KeywordList");
            WmsKeywordList keywordList = null;
            if (keywordListElement != null)
            {
                keywordList = BuildKeywordList(keywordListElement);
            }
            // CRS, bounding box, style and child layer collections are built from every direct
            // child of that name and are empty, not null, when none exist; keywordList,
            // geographicBoundingBox, authorityUrl and identifier stay null instead.
            WmsCRSs crss = BuildCRSs(layerElement);
            XElement geographicBoundingBoxElement = layerElement.Element(ns + "EX_GeographicBoundingBox");
            WmsEX_GeographicBoundingBox geographicBoundingBox = null;
            if (geographicBoundingBoxElement != null)
            {
                geographicBoundingBox = BuildGeographicBoundingBox(geographicBoundingBoxElement);
            }
            WmsBoundingBoxes boundingBoxes = BuildBoundingBoxes(layerElement);

            // Only the first AuthorityURL and the first Identifier child are kept; Element ignores
            // later siblings.
            XElement authorityUrlElement = layerElement.Element(ns + "AuthorityURL");
            WmsAuthorityUrl authorityUrl = null;
            if (authorityUrlElement != null)
            {
                authorityUrl = BuildAuthorityUrl(authorityUrlElement);
            }

            XElement identifierElement = layerElement.Element(ns + "Identifier");
            WmsIdentifier identifier = null;
            if (identifierElement != null)
            {
                identifier = BuildIdentifier(identifierElement);
            }
            WmsStyles styles = BuildStyles(layerElement);
            // Child layers are built here, before the parent WmsLayer exists, which is why the
            // parent link is set on them afterwards.
            WmsLayers layers = BuildLayers(layerElement);
            var result = (new WmsLayer(name
                , title
                , @abstract
                , queryable
                , opaque
                , cascaded
                , keywordList
                , crss
                , geographicBoundingBox
                , boundingBoxes
                , authorityUrl
                , identifier
                ,styles
                ,layers              
                ));
            // Runs only when nested layers exist. Each child list gets its parent, the parent's
            // CRSs every time, and the parent's styles only when the parent defines any; since
            // children finish their own BuildLayer first, these calls come after any settings the
            // children applied to their own children.
            if (layers.HasItems)
            {
                layers.SetParent(result);
                if (styles.HasItems)
                {
                    layers.SetStyles(styles);
                }
                layers.SetCrss(crss);
            }

            return result;
        }

        private WmsBoundingBoxes BuildBoundingBoxes(XElement layerElement)
        {
            XNamespace ns = "http://www.opengis.net/wms";
            WmsBoundingBoxBuilder boundingBoxBuilder = new WmsBoundingBoxBuilder();
            return new WmsBoundingBoxes(layerElement.Elements(ns + "BoundingBox").Select(e => boundingBoxBuilder.Build(e)).ToList());
        }

        private WmsIdentifier BuildIdentifier(XElement identifierElement)
        {
            WmsIdentifierBuilder identifierBuilder = new WmsIdentifierBuilder();
            return identifierBuilder.Build(identifierElement);
        }

        private WmsAuthorityUrl BuildAuthorityUrl(XElement authorityUrlElement)
        {
            WmsAuthorityUrlBuilder authorityUrlBuilder = new WmsAuthorityUrlBuilder();
            return authorityUrlBuilder.Build(authorityUrlElement);
        }

        private WmsKeywordList BuildKeywordList(XElement keywordListElement)
        {
            XNamespace ns = "http://www.opengis.net/wms";
            WmsKeywordBuilder keywordBuilder = new WmsKeywordBuilder();
            return new WmsKeywordList(keywordListElement.Elements(ns + "Keyword").Select(e => keywordBuilder.Build(e)).ToList());
        }

        private WmsCRSs BuildCRSs(XElement layerElement)
        {
            XNamespace ns = "http://www.opengis.net/wms";
            // Each CRS text becomes an absolute Uri; a value that Uri cannot parse throws
            // UriFormatException out of Build.
            return new WmsCRSs(layerElement.Elements(ns + "CRS").Select(e => new Uri(e.Value)).ToList());
        }




        private WmsEX_GeographicBoundingBox BuildGeographicBoundingBox(XElement geographicBoundingBoxElement)
        {
            WmsEX_GeographicBoundingBoxBuilder geographicBoundingBoxBuilder = new WmsEX_GeographicBoundingBoxBuilder();
            return geographicBoundingBoxBuilder.Build(geographicBoundingBoxElement);
        }

        private WmsStyles BuildStyles(XElement layerElement)
        {
            XNamespace ns = "http://www.opengis.net/wms";
            WmsStyleBuilder styleBuilder = new WmsStyleBuilder();
            return new WmsStyles(layerElement.Elements(ns + "Style").Select(e => styleBuilder.Build(e)).ToList());
        }


        private WmsLayers BuildLayers(XElement layerElement) {
            XNamespace ns = "http://www.opengis.net/wms";
            WmsLayerBuilder layerBuilder = new WmsLayerBuilder();
            // Each nested Layer gets its own WmsLayerBuilder and passes through BuildLayer again,
            // descending as deep as the document nests Layer elements.
            return new WmsLayers(layerElement.Elements(ns + "Layer").Select(e => layerBuilder.Build(e)).ToList());
        }

        public WmsLayer Build(XElement layerElement)
        {
            return BuildLayer(layerElement);
        }
    }

}
