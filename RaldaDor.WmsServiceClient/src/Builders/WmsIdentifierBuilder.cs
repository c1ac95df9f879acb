/*
 * Creates a WmsIdentifier from an Identifier element's authority attribute, empty when absent, and
 * its text content.
 */
using RaldaDor.WmsServiceClient.WmsEntities;
using System;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsIdentifierBuilder
    {




        private WmsIdentifier BuildIdentifier(XElement identifierElement)
        {
            XAttribute authorityAttribute = identifierElement.Attribute("authority");
            string authority = string.Empty;
            if (authorityAttribute != null)
            {
                authority = authorityAttribute.Value;
            }
            // Value concatenates all descendant text and is not trimmed, unlike keyword text, so
            // surrounding whitespace is kept.
            return new WmsIdentifier(authority, identifierElement.Value);
        }
        public WmsIdentifier Build(XElement identifierElement)
        {
            return BuildIdentifier(identifierElement);
        }
    }
}
