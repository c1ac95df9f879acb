/*
 * Collects the names under a wfs Operations child into a WfsOperations list, keeping those that
 * parse as WfsOperation values. It is used for both the FeatureTypeList and each FeatureType, and
 * a missing Operations element gives an empty list.
 */
namespace RaldaDor.WfsServiceClient.Builders
{
    using System.Xml.Linq;

    using WfsEntities;

    public class WfsOperationsBuilder
    {
        public WfsOperationsBuilder() { }

        private WfsOperations BuildOperations(XElement element)
        {
            XNamespace wfsNS = "http://www.opengis.net/wfs";

            var operationsElement = element.Element(wfsNS + "Operations");

            var list = new System.Collections.Generic.List<WfsOperation>();

            if (operationsElement != null)
            {
                foreach (var operationElement in operationsElement.Elements(wfsNS + "Operation"))
                {
                    WfsOperation wfsOperation = default(WfsOperation);
                    // TryParse with this overload is case-sensitive, so unmatched names are
                    // dropped silently. Numeric text also parses, so "2" becomes Delete.
                    // Duplicates are kept.
                    if (System.Enum.TryParse(operationElement.Value, out wfsOperation))
                    {
                        list.Add(wfsOperation);
                    }
                }
            }
            
            return new WfsOperations(list);
        }

        public WfsOperations Build(XElement element)
        {
            return BuildOperations(element);
        }
    }
}
