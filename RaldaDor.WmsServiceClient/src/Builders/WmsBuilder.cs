/*
 * Base class giving builders shared XML helpers: four parse or load methods that turn an
 * XmlException into a DocumentParsingError report, a check that reports an OGC ServiceException
 * child as a WmsApiError, and HRef, which resolves an xlink:href attribute to a Uri. Subclasses
 * such as the authority, HTTP and legend URL builders use HRef on their OnlineResource elements.
 */
using RaldaDor.WmsServiceClient.Utilities;
using RaldaDor.WmsServiceClient.Errors;
using System;
using System.Xml;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsBuilder
    {
        protected virtual XElement BuildXElement(string content)
        {
            // Only XmlException is caught; when WmsClientErrors.OnError returns instead of
            // throwing, control falls through to return null, so callers must handle a null
            // element.
            try
            {
                return XElement.Parse(content);
            }
            catch (XmlException ex)
            {
               
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.DocumentParsingError, ex);
            }
            return null;
        }

        protected virtual XDocument BuildXDocument(string content)
        {
            try
            {
                return XDocument.Parse(content);
            }
            catch (XmlException ex)
            {
                
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.DocumentParsingError, ex);
            }
            return null;
        }

        protected virtual XElement BuildXElementFromFile(string filePath)
        {
            // XElement.Load can also throw file-system exceptions such as FileNotFoundException,
            // which are not caught here and reach the caller.
            try
            {
                return XElement.Load(filePath);
            }
            catch (XmlException ex)
            {
                
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.DocumentParsingError, ex);
            }
            return null;
        }

        protected virtual XDocument BuildXDocumentFromFile(string filePath)
        {
            try
            {
                return XDocument.Load(filePath);
            }
            catch (XmlException ex)
            {
                
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.DocumentParsingError, ex);
            }
            return null;
        }

        protected virtual void CheckApiError(XElement element)
        {
            XNamespace ns = "http://www.opengis.net/ogc";
            // Only a direct ServiceException child in the OGC namespace is found, so the caller
            // must pass the report's root element, not the exception element itself.
            XElement errorElement = element.Element(ns + "ServiceException");
           
            if (errorElement != null)
            {
                XAttribute codeAttribute = errorElement.Attribute("code");
                string code = string.Empty;
                if (codeAttribute != null)
                {
                    code = codeAttribute.Value;
                }
                XAttribute locatorAttribute = errorElement.Attribute("locator");
                string locator = string.Empty;
                if (locatorAttribute != null)
                {
                    locator = locatorAttribute.Value;
                }
                string message = string.Empty;
                if (errorElement != null)
                {
                    message = errorElement.Value;
                }


                // The locator, when present, prefixes the text: locator LAYERS and text Layer not
                // found give the message LAYERS: Layer not found.
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.WmsApiError, new ApiError() { Code = code, Message = string.IsNullOrEmpty(locator) ? message : locator + ": " + message });
            }
        }

        protected Uri HRef(XElement element)
        {
            XNamespace xLink = "http://www.w3.org/1999/xlink";
            // href is looked up in the XLink namespace, so an unqualified href attribute is
            // ignored and null is returned.
            XAttribute attribute = element.Attribute(xLink + "href");
            if (attribute != null)
            {
                return attribute.Value.GetUri();
            }
            return null;
        }
    }
}
