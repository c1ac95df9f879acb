/*
 * Builds a WmsOperationType for one WMS request operation from all its Format children and its
 * first DCPType child, which WmsDCPTypeBuilder turns into HTTP endpoints.
 */
using RaldaDor.WmsServiceClient.WmsEntities;
using System.Linq;
using System.Xml.Linq;

namespace RaldaDor.WmsServiceClient.Builders
{
    public class WmsOperationTypeBuilder
    {




        private WmsOperationType BuildOperationType(XElement operationTypeElement)
        {
            XNamespace ns = "http://www.opengis.net/wms";

            // Each Format's text is wrapped as-is in a WmsFormat; with no Format children the list
            // is empty rather than null, whereas a missing DCPType leaves dCPType null.
            WmsFormats formats = new WmsFormats(operationTypeElement.Elements(ns + "Format").Select(e => new WmsFormat(e.Value)).ToList());
            XElement dCPTypeElement = operationTypeElement.Element(ns + "DCPType");
            WmsDCPType dCPType = null;
            if (dCPTypeElement != null)
            {
                dCPType = BuildDCPType(dCPTypeElement);
            }

            return new WmsOperationType(formats
                ,dCPType
                );
        }

        private WmsDCPType BuildDCPType(XElement dCPTypeElement)
        {
            WmsDCPTypeBuilder dCPTypeBuilder = new WmsDCPTypeBuilder();
            return dCPTypeBuilder.Build(dCPTypeElement);
        }

        public WmsOperationType Build(XElement operationTypeElement)
        {
            return BuildOperationType(operationTypeElement);
        }
    }
}
