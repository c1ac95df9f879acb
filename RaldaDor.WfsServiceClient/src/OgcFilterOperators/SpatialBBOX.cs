/*
 * An OGC bounding-box filter that tests a property against a GML envelope. It renders as a BBOX
 * element holding a PropertyName and a gml:Envelope with an srsName attribute and lower and upper
 * corners. The property may be left empty at construction and assigned later through SetProperty.
 * HasProperty is false until it is non-empty.
 */
using RaldaDor.WfsServiceClient.Definitions;
using RaldaDor.WfsServiceClient.GmlEntities;
using System;
using System.Xml.Linq;

namespace RaldaDor.WfsServiceClient.OgcFilterOperators
{
    public class SpatialBBOX : OgcFilterOperator
    {
        public string Property { get; private set; }
        
        public GmlEnvelope Envelope { get; private set; }

        public XName GmlNamespaces { get; private set; }

        public override bool IsSpatial { get { return true; } }

        public override bool HasProperty { get { return !String.IsNullOrEmpty(Property); } }

        /// <summary>
        /// Starts with an empty property, so HasProperty is false until SetProperty supplies one.
        /// </summary>
        public SpatialBBOX(GmlEnvelope envelope) : this(String.Empty, envelope) { }

        public SpatialBBOX(string property, GmlEnvelope envelope)
        {
            Property = property;
            Envelope = envelope;
        }

        /// <summary>
        /// The envelope, its reference-system group and that group's SRSName must all be non-null,
        /// or this throws. OriginalString writes the reference-system text exactly as the Uri was
        /// given. An empty property still produces an empty PropertyName element.
        /// </summary>
        public override XElement BuildXElement()
        {
            XNamespace ogc = Definitions.WfsNamespaces.OgcNamespace;

            return
                new XElement(ogc + "BBOX",
                    new XElement(ogc + "PropertyName", Property),
                    new XElement(GmlElements.Envelope,
                        new XAttribute(GmlAttributes.SRSName, Envelope.SRSReferenceGroup.SRSName.OriginalString),
                        new XElement(GmlElements.LowerCorner, Envelope.LowerCorner.ToString()),
                        new XElement(GmlElements.UpperCorner, Envelope.UpperCorner.ToString())));
        }

        internal override void SetProperty(string property)
        {
            Property = property;
        }
    }
}
