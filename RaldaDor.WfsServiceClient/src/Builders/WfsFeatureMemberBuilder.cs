/*
 * Builds one WfsFeatureMember from a feature element. The name comes from the element's local name
 * and the id from its gml id attribute, and the envelope is read only if a boundedBy child exists.
 * The describe type matching that name drives which properties are read. Each geometric or text
 * property becomes one entry, built from the first child whose local name equals the property
 * name. Null is returned when the element is null or no describe type matches its name.
 */
namespace RaldaDor.WfsServiceClient.Builders
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    using Definitions;
    using GmlEntities;
    using TextProperties;
    using WfsEntities;

    public class WfsFeatureMemberBuilder
    {
        private TextProperty BuildTextProperty(WfsPropertyType property, XElement root)
        {
            // Comparison uses local names only, so a child in any namespace matches. It is
            // case-sensitive because the result must equal zero. A property with no matching child
            // returns null, and the caller still adds that null, so the lists hold one entry per
            // declared property.
            var element = root.Elements().Where(e => string.Compare(e.Name.LocalName, property.Name) == 0).FirstOrDefault();

            if (element != null)
            {
                return TextPropertyBuilder.Build(element, property.Type);
            }
            
            return null;
        }

        private GmlProperty BuildGeometricProperty(WfsPropertyType property, XElement root)
        {
            var element = root.Elements().Where(e => string.Compare(e.Name.LocalName, property.Name) == 0).FirstOrDefault();

            if (element != null)
            {
                return GmlGeometricPropertyBuilder.Build(element, property.Type);
            }
            
            return null;
        }

        public WfsFeatureMember Build(WfsDescribeFeatureType describeFeatureType, XElement featureElement)
        {
            string name = string.Empty;
            string id = string.Empty;

            if (featureElement != null)
            {
                name = featureElement.Name.LocalName;

                var idAttribute = featureElement.Attribute(GmlAttributes.Id);
                if (idAttribute != null)
                {
                    id = idAttribute.Value;
                }

                var boundedByElement = featureElement.Element(GmlElements.BoundedBy);

                GmlBoundedBy boundedBy = null;
                if (boundedByElement != null)
                {
                    boundedBy = GmlBuilder.BuildBoundedBy(boundedByElement);
                }

                var properties = new List<GmlProperty>();
                var textProperties = new List<TextProperty>();
                // Lookup is by local name alone; an element whose type is not described yields a
                // null member even though the element exists.
                var describeType = describeFeatureType.GetDescribeTypeByName(name);
                if (describeType != null)
                {
                    foreach (var prop in describeType.Properties)
                    {
                        // IsGeometric is tested first, so a property flagged as both goes only to
                        // the geometric list; one flagged as neither is skipped.
                        if (prop.IsGeometric)
                        {
                            properties.Add(BuildGeometricProperty(prop, featureElement));
                        }
                        else if (prop.IsTextProperty)
                        {
                            textProperties.Add(BuildTextProperty(prop, featureElement));
                        }
                    }

                    return new WfsFeatureMember(name, id, boundedBy, properties, textProperties);
                    
                }

                return null;
            }

            return null;
        }
    }
}
