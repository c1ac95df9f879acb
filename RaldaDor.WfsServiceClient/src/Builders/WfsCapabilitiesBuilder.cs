/*
 * Builds the capabilities result from response text. The text is parsed by the base class and
 * checked for an OWS exception. The same root element is then handed to the service
 * identification, feature types and filter capabilities builders, and their three results form one
 * WfsCapabilities.
 */
using System.Xml.Linq;
using RaldaDor.WfsServiceClient.WfsEntities;

namespace RaldaDor.WfsServiceClient.Builders
{
    /// <summary>
    /// WFS Capabilitiesクラスビルダー
    /// </summary>
    public class WfsCapabilitiesBuilder : WfsBuilder
    {
        /// <summary>
        /// XML要素からWFS Capabilitiesクラスをビルドする
        /// </summary>
        /// <param name="element">XML要素</param>
        /// <returns>WFS Capabilitiesクラスを返却</returns>
        private WfsCapabilities BuildCapabilities(XElement element)
        {
            // The API error check runs before any section is read, so an exception report is
            // raised before the sections are built.
            CheckApiError(element);

            var serviceBuilder = new WfsServiceIdentificationBuilder();
            var featureTypesBuilder =  new WfsFeatureTypesBuilder();
            var filterCapabilitiesBuilder = new WfsFilterCapabilitiesBuilder();
            return new WfsCapabilities(serviceBuilder.Build(element),featureTypesBuilder.Build(element), filterCapabilitiesBuilder.Build(element));
        }

        /// <summary>
        /// WFS Capabilitiesクラスをビルドする
        /// </summary>
        /// <param name="content">文字列</param>
        /// <returns>WFS Capabilitiesクラスを返却</returns>
        public WfsCapabilities Build(string content)
        {
            return BuildCapabilities(BuildXElement(content));
        }
    }
}
