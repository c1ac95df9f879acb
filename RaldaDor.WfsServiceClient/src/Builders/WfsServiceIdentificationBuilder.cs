/*
 * Build passes the given element to BuildServiceIdentification, which finds its OWS
 * ServiceIdentification child and copies the text of the Title, Abstract and ServiceTypeVersion
 * children into a WfsServiceIdentification.
 */
namespace RaldaDor.WfsServiceClient.Builders
{
    using System.Xml.Linq;

    using WfsEntities;

    /// <summary>
    /// Reads title, abstract and service version from the OWS ServiceIdentification section.
    /// </summary>
    public class WfsServiceIdentificationBuilder
    {
        public WfsServiceIdentificationBuilder() { }

        private WfsServiceIdentification BuildServiceIdentification(XElement element)
        {
            XNamespace ows = "http://www.opengis.net/ows";

            // Returns null when the section is missing; missing child elements become empty
            // strings instead.
            var serviceIdentificationElement = element.Element(ows + "ServiceIdentification");

            if (serviceIdentificationElement != null)
            {
                // Element() returns the first match, so when several Title elements are present
                // only the first is kept.
                var titleElement = serviceIdentificationElement.Element(ows + "Title");
                string title = string.Empty;
                if (titleElement != null)
                {
                    // Value joins all descendant text, so any nested markup is flattened into one
                    // string.
                    title = titleElement.Value;
                }

                var abstractElement = serviceIdentificationElement.Element(ows + "Abstract");
                string serviceAbstract = string.Empty;
                if (abstractElement != null)
                {
                    serviceAbstract = abstractElement.Value;
                }

                // Only the first ServiceTypeVersion is read when several are listed.
                var serviceTypeVersionElement = serviceIdentificationElement.Element(ows + "ServiceTypeVersion");
                string serviceTypeVersion = string.Empty;
                if (serviceTypeVersionElement != null)
                {
                    serviceTypeVersion = serviceTypeVersionElement.Value;
                }

                return new WfsServiceIdentification(title, serviceAbstract, serviceTypeVersion);
            }

            return null;
        }

        /// <summary>
        /// There is no try/catch here, so a null element throws a NullReferenceException to the
        /// caller instead of being reported through the error handler.
        /// </summary>
        public WfsServiceIdentification Build(XElement element)
        {
            return BuildServiceIdentification(element);
        }
    }
}
