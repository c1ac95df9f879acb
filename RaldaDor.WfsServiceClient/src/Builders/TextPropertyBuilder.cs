/*
 * Builds a text property from an element whose declared XSD type is string, decimal or double. The
 * element text is kept as is, without parsing numbers, and BuildFromString stores the element's
 * local name, the type and that text.
 */
using System.Xml.Linq;
using RaldaDor.WfsServiceClient.Definitions;
using RaldaDor.WfsServiceClient.TextProperties;
using RaldaDor.WfsServiceClient.Utilities;

namespace RaldaDor.WfsServiceClient.Builders
{
    /// <summary>
	/// 文字プロパティクラスのビルダー
	/// </summary>
    public static class TextPropertyBuilder
    {
        /// <summary>
        /// GMLプロパティを生成する
        /// </summary>
        /// <param name="element">XMLエレメント</param>
        /// <param name="type">プロパティのタイプ</param>
        /// <returns>GMLプロパティを返却</returns>
        private static TextProperty BuildFromString(XElement element, string type)
        {
            return new TextProperty(element.Name.LocalName, type, element.Value);
        }

        /// <summary>
        /// GMLプロパティを生成する
        /// </summary>
        /// <param name="element">XMLエレメント</param>
        /// <param name="type">プロパティのタイプ</param>
        /// <returns>GMLプロパティを返却</returns>
        public static TextProperty Build(XElement element, string type)
        {
            if (XsdTypes.IsStringType(type) || XsdTypes.IsDecimalType(type) || XsdTypes.IsDoubleType(type))
            {
                // The stored type is first passed through Utils.RemoveNamespace; any other
                // declared type gives null.
                return BuildFromString(element, Utils.RemoveNamespace(type));
            }

            return null;
        }
    }
}
