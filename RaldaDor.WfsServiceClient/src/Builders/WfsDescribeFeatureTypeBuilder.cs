/*
 * Reads a DescribeFeatureType schema response into entities. Build parses the text as a document,
 * and BuildDescribeFeatureType checks the root for an OWS exception. It then collects the target
 * namespace, the top-level xsd:element declarations and the top-level xsd:complexType definitions.
 * Each complex type that extends a base through complexContent yields its name and the properties
 * listed in its xsd:sequence, and a document without a root gives null.
 */
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using RaldaDor.WfsServiceClient.WfsEntities;
using RaldaDor.WfsServiceClient.Definitions;

namespace RaldaDor.WfsServiceClient.Builders
{
    /// <summary>
    /// WFS Describe FeatureTypeクラスビルダー
    /// </summary>
    public class WfsDescribeFeatureTypeBuilder : WfsBuilder
    {
        /// <summary>
        /// エレメントクラスを生成する
        /// </summary>
        /// <param name="elementElement">XMLエレメント</param>
        /// <returns>エレメントを返却</returns>
        private WfsElement BuildElement(XElement elementElement)
        {
            var name = string.Empty;
            var nameAttr = elementElement.Attribute("name");
            if(nameAttr != null)
            {
                name = nameAttr.Value;
            }

            var type = string.Empty;
            var typeAttr = elementElement.Attribute("type");
            if(typeAttr != null)
            {
                // Only the part after the last colon is kept; for example, "app:RoadType" becomes
                // "RoadType", and a type without a prefix stays unchanged.
                type = typeAttr.Value.Split(':').Last();
            }

            var substitutionGroup = string.Empty;
            var substitutionGroupAttr = elementElement.Attribute("substitutionGroup");
            if(substitutionGroupAttr != null)
            {
                // The substitution group keeps its prefix, unlike the type above.
                substitutionGroup = substitutionGroupAttr.Value;
            }

            return new WfsElement(name, type, substitutionGroup);
        }

        /// <summary>
        /// エレメントクラスをビルドする
        /// </summary>
        /// <param name="root">ルートのXML要素</param>
        /// <returns>エレメントクラスを返却</returns>
        private List<WfsElement> BuildElements(XElement root)
        {
            XNamespace ns = "http://www.w3.org/2001/XMLSchema";
            // Only direct children of the schema root are read, so element declarations nested
            // inside complex types are not collected here.
            var elements = root.Elements(ns + "element");

            var wfsElements = new List<WfsElement>();

            foreach(var element in elements)
            {
                wfsElements.Add(BuildElement(element));
            }

            return wfsElements;
        }

        /// <summary>
        /// DescribeTypeクラスをビルドする
        /// </summary>
        /// <param name="complexType">複合タイプのXML要素</param>
        /// <returns>DescribeTypeクラスを返却</returns>
        private WfsDescribeType BuildDescribeType(XElement complexType)
        {
            XNamespace ns = "http://www.w3.org/2001/XMLSchema";
            var nameAttr = complexType.Attribute(WfsAttributes.XsdElementName);
            var name = string.Empty;
            if(nameAttr != null)
            {
                name = nameAttr.Value;
            }

            var complexContent = complexType.Element(ns + "complexContent");

            // Only the complexContent/extension form is handled; a complex type without it, such
            // as one with a plain sequence, returns null.
            if (complexContent != null)
            {
                var extension = complexContent.Element(ns + "extension");
                if(extension != null)
                {
                    return new WfsDescribeType(name, BuildProperties(extension));
                }
            }

            return null;
        }

        /// <summary>
        /// DescribeTypeクラスをビルドする
        /// </summary>
        /// <param name="root">ルートのXML要素</param>
        /// <returns>DescribeTypeクラスを返却</returns>
        private List<WfsDescribeType> BuildDescribeTypes(XElement root)
        {
            XNamespace ns = "http://www.w3.org/2001/XMLSchema";
            var complexTypes = root.Elements(ns + "complexType");


            var wfsDescribeTypes = new List<WfsDescribeType>();

            if (complexTypes != null)
            {
                foreach (var complexType in complexTypes)
                {
                    // Null results are still added, so the list has one entry per complexType and
                    // callers must allow for null entries.
                    wfsDescribeTypes.Add(BuildDescribeType(complexType));
                }
            }

            return wfsDescribeTypes;
        }

        /// <summary>
        /// ターゲットネームスペースを返却
        /// </summary>
        /// <param name="root">XMLのルート要素</param>
        /// <returns>ターゲットネームスペースを返却</returns>
        private XNamespace GetTargetNamespace(XElement root)
        {
           var attrTargetNamespace = root.Attribute("targetNamespace");
            // The conversion from string to XNamespace turns a null value into null, so a schema
            // without targetNamespace gives a null namespace rather than an empty one.
            return attrTargetNamespace?.Value;
        }

       /// <summary>
       /// WFS Describe FeatureTypeをビルドする
       /// </summary>
       /// <param name="document">XMLドキュメント</param>
       /// <returns>WFS Describe FeatureTypeを返却</returns>
       private WfsDescribeFeatureType BuildDescribeFeatureType(XDocument document)
        {
            var root = document.Root;
            if (root != null)
            {
                // Only the root is checked, so an exception report is noticed only when it is a
                // direct child of the root.
                CheckApiError(root);

                return new WfsDescribeFeatureType(GetTargetNamespace(root), BuildElements(root), BuildDescribeTypes(root));
            }

            return null;
        }

        /// <summary>
        /// WFS Describe プロパティタイプを生成する
        /// </summary>
        /// <param name="extension">XML要素</param>
        /// <returns>WFS Describe プロパティタイプを返却</returns>
        private List<WfsPropertyType> BuildProperties(XElement extension)
        {
            XNamespace ns = "http://www.w3.org/2001/XMLSchema";
            var properties = new List<WfsPropertyType>();

            // Only the first sequence under the extension is read, and each of its direct children
            // is treated as a property.
            var sequence = extension.Element(ns + "sequence");
            if(sequence != null)
            {
                foreach(var propertyElement in sequence.Elements())
                {
                    var name = propertyElement.Attribute("name");
                    var type = propertyElement.Attribute("type");
                    // A named entry without a type attribute (an inline type) gets an empty type;
                    // unnamed entries are skipped.
                    if(name != null)
                    {
                        // The type keeps its prefix, for example "gml:PointPropertyType", which is
                        // the form GmlGeometricPropertyBuilder.Build compares against;
                        // BuildElement strips the prefix instead.
                        properties.Add(new WfsPropertyType(name.Value, type == null ? string.Empty : type.Value));
                    }
                }
            }

            return properties;
        }

        /// <summary>
        /// WFS Describe FeatureTypeのビルドする
        /// </summary>
        /// <param name="content">文字列</param>
        /// <returns>WFS Describe FeatureTypeのビルドを返却</returns>
        public WfsDescribeFeatureType Build(string content)
        {
            return BuildDescribeFeatureType(BuildXDocument(content));
        }
    }
}
