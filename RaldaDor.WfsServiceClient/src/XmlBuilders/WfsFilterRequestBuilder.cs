/*
 * Turns a WfsFilter into the XML text sent as the FILTER parameter of a GetFeature request. Build
 * stores the filter, creates an ogc:Filter root that carries the gml, xsi and schemaLocation
 * declarations, then appends each operator's own element in list order.
 */
using RaldaDor.WfsServiceClient.Definitions;
using RaldaDor.WfsServiceClient.WfsEntities;
using System.Xml.Linq;

namespace RaldaDor.WfsServiceClient.XmlBuilders
{
    public class WfsFilterRequestBuilder
    {
        private const string schemaLocation = "http://www.opengis.net/ogc ../filter/1.1.0/filter.xsd http://www.opengis.net/gml ../gml/3.1.1/base/gml.xsd";
        /// <summary>
        /// Set by Build before AddFilterOperators reads it, so one instance should not run two
        /// Build calls at once.
        /// </summary>
        private WfsFilter _filter;

        private XElement BuildRoot()
        {
            return new XElement(XNamespace.Get("http://www.opengis.net/ogc") + "Filter",
                                new XAttribute("xmlns", "http://www.opengis.net/ogc"),
                                new XAttribute(XNamespace.Xmlns + "gml", "http://www.opengis.net/gml"),
                                new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                                new XAttribute(WfsNamespaces.XsdInstanceNamespace + "schemaLocation", schemaLocation)
                                );
        }

        private void AddFilterOperators(XElement element)
        {
            foreach(var filterOperator in _filter.FilterOperators)
                element.Add(filterOperator.BuildXElement());
        }

        public string Build(WfsFilter filter)
        {
            _filter = filter;

            XElement root = BuildRoot();
            AddFilterOperators(root);
            // ToString gives indented XML without an XML declaration.
            return root.ToString();
        }      
    }
}
