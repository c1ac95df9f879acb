/*
 * Parses WCS response XML, from a string or a file, into LINQ to XML trees and turns a service
 * exception element into a reported API error. A parse failure of the XmlException kind goes to
 * WcsClientErrors.OnError as DocumentParsingError. If that handler returns, the parse method
 * returns null. Derived builders parse first and then call CheckApiError on the root before
 * reading any content.
 */
using RaldaDor.WcsServiceClient.Definitions;
using RaldaDor.WcsServiceClient.Errors;
using System;
using System.Xml;
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Builders
{
    public class WcsBuilder
    {
        /// <summary>
        /// XElement.Parse keeps only the root element, so any XML declaration is dropped.
        /// BuildXDocument keeps the declaration and the other top-level nodes.
        /// </summary>
        protected virtual XElement BuildXElement(string content)
		{
			try
			{
				return XElement.Parse(content);
			}
			catch(XmlException exception)
            {
				WcsClientErrors.OnError(WcsClientErrors.ErrorCode.DocumentParsingError, exception);
            }

			return null;
		}

		protected virtual XDocument BuildXDocument(string content)
		{
			try
			{
				return XDocument.Parse(content);
			}
			catch (XmlException exception)
            {
				WcsClientErrors.OnError(WcsClientErrors.ErrorCode.DocumentParsingError, exception);
			}

			return null;
		}

		protected virtual XElement BuildXElementFromFile(string filePath)
        {
			try
			{
				return XElement.Load(filePath);
			}
			catch (XmlException exception)
            {
				WcsClientErrors.OnError(WcsClientErrors.ErrorCode.DocumentParsingError, exception);
			}

			return null;
		}

		protected virtual XDocument BuildXDocumentFromFile(string filePath)
        {
			try
			{
				return XDocument.Load(filePath);
            }
			catch (XmlException exception)
            {
				WcsClientErrors.OnError(WcsClientErrors.ErrorCode.DocumentParsingError, exception);
			}

			return null;
		}

		/// <summary>
		/// Looks only at the first direct child of the given element named ServiceException in the
		/// WcsNamespaces.Ogc namespace. Deeper matches are not found.
		/// </summary>
		protected virtual void CheckApiError(XElement element)
        {
			XNamespace ogc = WcsNamespaces.Ogc;

			XElement serviceException = element.Element(ogc + WcsElements.ServiceException);
			if (serviceException != null)
			{
				XAttribute codeAttribute = serviceException.Attribute(WcsAttributes.Code);

				// A missing code or locator attribute becomes an empty string rather than null.
				string code = string.Empty;
				if (codeAttribute != null)
				{
					code = codeAttribute.Value;
				}

				XAttribute locatorAttribute = serviceException.Attribute(WcsAttributes.Locator);

				string locator = string.Empty;
				if (locatorAttribute != null)
                {
					locator = locatorAttribute.Value;
                }

				string message = string.Empty;
				if (serviceException != null)
                {
					message = serviceException.Value;
				}

				// With locator "format" and text "Unsupported", the message is "format:
				// Unsupported". With no locator it is just the text.
				WcsClientErrors.OnError(WcsClientErrors.ErrorCode.WcsApiError, new ApiError()
				{
					Code = code,
					Message = string.IsNullOrEmpty(locator) ? message : locator + ": " + message
				});
			}
		}
	}
}
