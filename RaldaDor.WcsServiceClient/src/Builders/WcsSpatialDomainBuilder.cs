using RaldaDor.GmlLib.Builders;
using RaldaDor.GmlLib.Definitions;
using RaldaDor.GmlLib.GmlEntities;
using RaldaDor.WcsServiceClient.WcsEntities;
using System.Xml.Linq;

namespace RaldaDor.WcsServiceClient.Builders
{
    /// <summary>
    /// Provides method to build a WcsSpatialDomain from an Xml element.
    /// </summary>
    public class WcsSpatialDomainBuilder
    {
        private WcsSpatialDomain BuildSpatialDomain(XElement spatialDomainElement)
        {
            // mandatory
            XElement rectifiedGridElement = spatialDomainElement.Element(GmlElements.RectifiedGrid);
            GmlGrid grid = null;
            if (rectifiedGridElement != null)
            {
                // A null result here means no grid; a missing element also leaves grid null.
                grid = GmlBuilder.BuildRectifiedGrid(rectifiedGridElement);
            }

            return new WcsSpatialDomain(grid);
        }

        /// <summary>
        /// Builds a WcsSpatialDomain from the specified spatialDomainElement.
        /// </summary>
        /// <param name="spatialDomainElement">The element representing a WcsSpatialDomain in the wcsCapabilities.</param>
        public WcsSpatialDomain Build(XElement spatialDomainElement)
        {
            return BuildSpatialDomain(spatialDomainElement);
        }
    }
}
