/*
 * An OGC equality comparison between a property name and a literal value. It renders as
 * PropertyIsEqualTo with PropertyName and Literal children in the OGC namespace. The property can
 * be set at construction or later through SetProperty, and HasProperty reports whether it is
 * non-empty.
 */
using RaldaDor.WfsServiceClient.GmlEntities;
using System;
using System.Xml.Linq;

namespace RaldaDor.WfsServiceClient.OgcFilterOperators
{
    public class ScalarEqualTo : OgcFilterOperator
    {
        public string Property { get; private set; }

        public string Literal { get; private set; }

        public override bool HasProperty { get { return !String.IsNullOrEmpty(Property); } }

        public override bool IsScalar { get { return true; } }

        public ScalarEqualTo(string property, string literal)
        {
            Property = property;
            Literal = literal;
        }

        /// <summary>
        /// For example, Property "name" and Literal "x" produce the element ogc:PropertyIsEqualTo
        /// containing ogc:PropertyName "name" and ogc:Literal "x". A null value yields an empty
        /// element.
        /// </summary>
        public override XElement BuildXElement() 
        {
            XNamespace ogc = Definitions.WfsNamespaces.OgcNamespace;
            return
                new XElement(ogc + "PropertyIsEqualTo",
                    new XElement(ogc + "PropertyName", Property),
                    new XElement(ogc + "Literal", Literal));
        }

        internal override void SetProperty(string property)
        {
            Property = property;
        }
    }
}
