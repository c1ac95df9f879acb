/*
 * Turns each formats child of a supportedFormats element into a WcsFormats holding its text,
 * keeping document order.
 */
using RaldaDor.WcsServiceClient.WcsEntities;
using System.Linq;
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Builders
{
   public class WcsSupportedFormatsBuilder
    {
		private WcsSupportedFormats BuildSupportedFormats(XElement supportedFormatsElement)
		{
			XNamespace wcs = "http://www.opengis.net/wcs";

			// No formats children give an empty list. An empty element gives a WcsFormats with
			// empty text.
			return new WcsSupportedFormats(supportedFormatsElement.Elements(wcs + "formats")
				.Select(e => new WcsFormats(e.Value)).ToList());
		}

		public WcsSupportedFormats Build(XElement supportedFormatsElement)
        {
			return BuildSupportedFormats(supportedFormatsElement);
        }
	}
}
