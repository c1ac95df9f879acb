/*
 * Build passes the given element to BuildFilterCapabilities, which finds its Filter_Capabilities
 * child and builds three parts from it: id capabilities, scalar capabilities (comparison and
 * logical operators) and spatial capabilities (geometry operands and spatial operators). Each
 * helper receives the element its caller found and looks one level lower under the same OGC
 * namespace, so the helpers share no state and can run in any order. Every exception raised while
 * building, including the NullReferenceException from a null element, is reported through
 * WfsClientErrors with BuildFilterCapabilitiesError, and the result is then null.
 */
namespace RaldaDor.WfsServiceClient.Builders
{
    using System.Linq;
    using System.Xml.Linq;

    using WfsEntities;

    using Errors;

    /// <summary>
    /// Reads the ogc:Filter_Capabilities section; each part that is absent comes back null instead
    /// of empty.
    /// </summary>
    public class WfsFilterCapabilitiesBuilder
    {
        private WfsFilterCapabilities BuildFilterCapabilities(XElement element)
        {
            // The try covers all three helper calls, so an exception in any one of them discards
            // the parts already built and the whole result becomes null.
            try
            {
                // This is the OGC Filter namespace; elements under another namespace are not found
                // and leave their part null.
                XNamespace ogcNS = "http://www.opengis.net/ogc";

                var capabilitiesElement = element.Element(ogcNS + "Filter_Capabilities");

                // An absent Filter_Capabilities falls through to return null without reporting an
                // error, unlike the exception path.
                if(capabilitiesElement != null)
                {
                    var capabilityIds = BuildCapabilityIds(capabilitiesElement);
                     var scalarCapabilitiesType = BuildScalarCapabilitiesType(capabilitiesElement);
                     var spatialCapabilitiesType = BuildSpatialCapabilitiesType(capabilitiesElement);

                    // Each of the three arguments may be null on its own when its section is
                    // missing.
                    return new WfsFilterCapabilities(capabilityIds, scalarCapabilitiesType, spatialCapabilitiesType);
                }
            }
            catch(System.Exception e)
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.BuildFilterCapabilitiesError, e);
            }

            return null;
        }

        private WfsCapabilityIds BuildCapabilityIds(XElement filterCapabilitiesElement)
        {
            XNamespace ogcNS = "http://www.opengis.net/ogc";

            var capabilitiesIds = filterCapabilitiesElement.Element(ogcNS + "Id_Capabilities");
            if (capabilitiesIds != null)
            {
                // Keeps the full qualified element name, namespace included, as the identifier,
                // not the element text.
                return new WfsCapabilityIds(new WfsResourceIdentifiers(capabilitiesIds.Elements().Select(e => new WfsResourceIdentifier(e.Name.ToString())).ToList()));
            }

            return null;
        }

        private WfsScalarCapabilitiesType BuildScalarCapabilitiesType(XElement filterCapabilitiesElement)
        {
            XNamespace ogcNS = "http://www.opengis.net/ogc";

            var scalarCapabilities = filterCapabilitiesElement.Element(ogcNS + "Scalar_Capabilities");

            if (scalarCapabilities != null)
            {
                // Stays null when LogicalOperators is absent, so the scalar type can hold
                // comparison operators alongside null logical operators.
                WfsLogicalOperators wfsLogicalOperators = null;
                var logicalOperatorsElement = scalarCapabilities.Element(ogcNS + "LogicalOperators");
                if (logicalOperatorsElement != null)
                {
                    // Logical operator text is kept as a plain string and is not checked against
                    // an enum, unlike the comparison operators.
                    wfsLogicalOperators = new WfsLogicalOperators(logicalOperatorsElement.Elements(ogcNS + "LogicalOperator").Select(e => new WfsLogicalOperator(e.Value)).ToList());
                }

                return new WfsScalarCapabilitiesType(BuildScalarComparisonOperators(scalarCapabilities), wfsLogicalOperators);
            }

            return null;
        }

        private WfsComparisonOperators BuildScalarComparisonOperators(XElement scalarCapabilitiesElement)
        {
            XNamespace ogcNS = "http://www.opengis.net/ogc";

            var comparisonOperatorsElement = scalarCapabilitiesElement.Element(ogcNS + "ComparisonOperators");
            if (comparisonOperatorsElement != null)
            {
                var wfsComparisonOperators = new System.Collections.Generic.List<WfsComparisonOperator>();
                foreach (XElement comparisonOperatorElement in comparisonOperatorsElement.Elements(ogcNS + "ComparisonOperator"))
                {
                    WfsComparisonOperator wfsComparisonOperator = default(WfsComparisonOperator);
                    // Operator names the enum lacks, or whose spelling differs, are dropped
                    // silently, so the list may be shorter than the response.
                    if (System.Enum.TryParse(comparisonOperatorElement.Value, out wfsComparisonOperator))
                    {
                        wfsComparisonOperators.Add(wfsComparisonOperator);
                    }
                }
                // A ComparisonOperators element with no parseable entries still gives an empty
                // list, not null.
                return new WfsComparisonOperators(wfsComparisonOperators);
            }

            return null;
        }

        private WfsSpatialCapabilitiesType BuildSpatialCapabilitiesType(XElement filterCapabilitiesElement)
        {
            XNamespace ogcNS = "http://www.opengis.net/ogc";

            var spatialCapabilitiesElement = filterCapabilitiesElement.Element(ogcNS + "Spatial_Capabilities");

            if (spatialCapabilitiesElement != null)
            {
                // Geometry operands and spatial operators are looked up independently, so either
                // one can be null while the other is filled.
                return new WfsSpatialCapabilitiesType(BuildGeometryOperands(spatialCapabilitiesElement), BuildSpatialOperators(spatialCapabilitiesElement));
            }

            return null;
        }

        private WfsGeometryOperands BuildGeometryOperands(XElement spatialCapabilitiesElement)
        {
            XNamespace ogcNS = "http://www.opengis.net/ogc";

            var geometryOperandsElement = spatialCapabilitiesElement.Element(ogcNS + "GeometryOperands");
            if (geometryOperandsElement != null)
            {
                // Operand text is kept exactly as written, including any prefix, and is not
                // resolved to a namespace.
                return new WfsGeometryOperands(geometryOperandsElement.Elements(ogcNS + "GeometryOperand").Select(e => new WfsGeometryOperand(e.Value)).ToList());
            }

            return null;
        }

        private WfsSpatialOperators BuildSpatialOperators(XElement spatialCapabilitiesElement)
        {
            XNamespace ogcNS = "http://www.opengis.net/ogc";

            var spatialOperatorsElement = spatialCapabilitiesElement.Element(ogcNS + "SpatialOperators");
            if (spatialOperatorsElement != null)
            {
                var wfsSpatialOperators = new System.Collections.Generic.List<WfsSpatialOperator>();
                foreach (XElement spatialOperatorElement in spatialOperatorsElement.Elements(ogcNS + "SpatialOperator"))
                {
                    WfsSpatialOperator wfsSpatialOperator = default(WfsSpatialOperator);

                    var nameAttribute = spatialOperatorElement.Attribute("name");
                    // Spatial operators carry their name in the name attribute, not in the text;
                    // entries without one or with an unknown name are skipped.
                    if (nameAttribute != null && System.Enum.TryParse(nameAttribute.Value, out wfsSpatialOperator))
                    {
                        wfsSpatialOperators.Add(wfsSpatialOperator);
                    }
                }

                // As with the comparison operators, a SpatialOperators element with no usable
                // entries gives an empty list rather than null.
                return new WfsSpatialOperators(wfsSpatialOperators);
            }

            return null;
        }

        /// <summary>
        /// Expects the element that holds Filter_Capabilities as a direct child. Passing the
        /// Filter_Capabilities element itself finds nothing and returns null.
        /// </summary>
        public WfsFilterCapabilities Build(XElement element)
        {
            return BuildFilterCapabilities(element);
        }
    }
}
