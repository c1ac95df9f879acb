/*
 * Base class for WFS response builders. It offers XML parsing from text or files, where each
 * parser reports an XmlException as a DocumentParsingError through WfsClientErrors.OnError and
 * then returns null. It also checks for an OWS Exception child and reports it as a WfsApiError.
 * The subclasses shown parse first and then call CheckApiError on the root before reading it, and
 * every member is virtual, so a subclass can replace parsing or error handling.
 */
using System.Xml.Linq;
using RaldaDor.WfsServiceClient.Definitions;
using RaldaDor.WfsServiceClient.Errors;
using System.Xml;

namespace RaldaDor.WfsServiceClient.Builders
{
	/// <summary>
	/// WFSビルダー
	/// </summary>
	public class WfsBuilder
	{
        /// <summary>
        /// XML要素の文字列を解析する
        /// </summary>
        /// <param name="content">全文</param>
        /// <returns>解析したXML要素</returns>
        protected virtual XElement BuildXElement(string content)
        {
            try
            {
                return XElement.Parse(content);
            }
            catch (XmlException exception)
            {
                // Only XmlException is caught; other exceptions pass to the caller, and if OnError
                // returns, the method falls through to null.
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.DocumentParsingError, exception);
            }

            return null;
        }

        /// <summary>
        /// XMLの文章を解析する
        /// </summary>
        /// <param name="content">全文</param>
        /// <returns>解析したXMLを返却</returns>
        protected virtual XDocument BuildXDocument(string content)
        {
            try
            {
                return XDocument.Parse(content);
            }
            catch (XmlException exception)
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.DocumentParsingError, exception);
            }

            return null;
        }

        /// <summary>
        /// XMLファイルを読み込む
        /// </summary>
        /// <param name="filePath">XMLファイルのパス</param>
        /// <returns>読み込んだXMLを返却</returns>
        protected virtual XElement BuildXElementFromFile(string filePath)
        {
            try
            {
                // Failures to open the file, such as a missing path, raise exceptions other than
                // XmlException and are not caught here.
                return XElement.Load(filePath);
            }
            catch (XmlException exception)
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.DocumentParsingError, exception);
            }

            return null;
        }

        /// <summary>
        /// XMLファイルを読み込む
        /// </summary>
        /// <param name="filePath">XMLファイルのパス</param>
        /// <returns>読み込んだXMLを返却</returns>
        protected virtual XDocument BuildXDocumentFromFile(string filePath)
        {
            try
            {
                return XDocument.Load(filePath);
            }
            catch (XmlException exception)
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.DocumentParsingError, exception);
            }

            return null;
        }

        /// <summary>
        /// APIエラーを確認する
        /// </summary>
        /// <param name="element">XML要素</param>
        protected virtual void CheckApiError(XElement element)
        {
            // The OWS namespace is needed because the Exception element and its ExceptionText
            // child are qualified by it; only the first direct Exception child of the given
            // element is examined.
            XNamespace ns = "http://www.opengis.net/ows";
            var exception = element.Element(ns + "Exception");
            if(exception != null)
            {
                var exceptionCodeAttr = exception.Attribute(WfsAttributes.OwsExceptionCode);
                // Missing attributes and text fall back to empty strings, so a report is still
                // made for a bare Exception element.
                var exceptionCode = string.Empty;
                if(exceptionCodeAttr != null)
                {
                    exceptionCode = exceptionCodeAttr.Value;
                }

                var exceptionLocatorAttr = exception.Attribute(WfsAttributes.OwsLocator);
                var exceptionLocator = string.Empty;
                if(exceptionLocatorAttr != null)
                {
                    exceptionLocator = exceptionLocatorAttr.Value;
                }

                var exceptionTextElement = exception.Element(ns + "ExceptionText");
                var exceptionText = string.Empty;
                if(exceptionTextElement != null)
                {
                    exceptionText = exceptionTextElement.Value;
                }

                // The locator is prefixed when present; for example, locator "typeName" and text
                // "Unknown type" give "typeName: Unknown type", and otherwise the text stands
                // alone.
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.WfsApiError,
                    new ApiError()
                    {
                        Code = exceptionCode,
                        Message = string.IsNullOrEmpty(exceptionLocator) ? exceptionText : exceptionLocator + ": " + exceptionText,
                    });
            }
        }
    }
}
