using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaDor.WfsServiceClient.WfsEntities
{
    /// <summary>
    /// represents a DescribeServiceType document converted from xml to this entity
    /// </summary>
    public class WfsDescribeFeatureType
    {
        public WfsDescribeFeatureType(XNamespace targetNamespace,
            List<WfsElement> elements, List<WfsDescribeType> types)
        {
            TargetNamespace = targetNamespace;
            Elements = elements;
            Types = types;
        }

        /// <summary>
        /// the attribute gml:targetNamespace in the xml document
        /// </summary>
        public XNamespace TargetNamespace
        {
            get;
            private set;
        }

        /// <summary>
        /// the xsd:element childs in the xml document.
        /// </summary>
        public List<WfsElement> Elements
        {
            get;
            private set;
        }

        /// <summary>
        /// the complextypes childs in the the xml document
        /// </summary>
        public List<WfsDescribeType> Types
        {
            get;
            private set;
        }

        /// <summary>
        /// Two steps: first find the element by name, then the complex type named by its type
        /// attribute; returns null if either is missing.
        /// </summary>
        public WfsDescribeType GetDescribeTypeByName(string name)
        {
            // string.Compare is culture-sensitive and case-sensitive; a type attribute with a
            // namespace prefix will not match a type name without one.
            var element = Elements.FirstOrDefault(e => string.Compare(e.Name, name) == 0);
            if (element == null)
                return null;
            return Types.FirstOrDefault(e => string.Compare(e.Name, element.ElementType) == 0);
        }
    }
}
