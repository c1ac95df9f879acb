/*
 * Converts a WMS AuthorityURL element into a WmsAuthorityUrl from its unqualified name attribute
 * and the xlink href of its OnlineResource child, read through the HRef helper inherited from
 * WmsBuilder.
 */
using RaldaDor.WmsServiceClient.WmsEntities;
using System;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsAuthorityUrlBuilder : WmsBuilder
    {


        private WmsAuthorityUrl BuildAuthorityUrl(XElement authorityUrlElement)
        {
            XNamespace ns = "http://www.opengis.net/wms";
            XAttribute nameAttribute = authorityUrlElement.Attribute("name");
            string name = string.Empty;
            if (nameAttribute != null)
            {
                name = nameAttribute.Value;
            }
            // The child is matched only in the WMS namespace; a missing name yields an empty
            // string, and a missing OnlineResource or href yields a null Uri.
            XElement onlineResourceElement = authorityUrlElement.Element(ns + "OnlineResource");

            Uri onlineResource = null;
            if (onlineResourceElement != null)
            {
                onlineResource = HRef(onlineResourceElement);
            }
            return new WmsAuthorityUrl(name, onlineResource);
        }



        public WmsAuthorityUrl Build(XElement authorityUrlElement)
        {
            return BuildAuthorityUrl(authorityUrlElement);
        }
    }
}
