/*
 * Holds plain local XML element names, with no namespace, for WFS documents. They are grouped by
 * source: feature type listings, WGS84 bounding boxes, service identification, exceptions, filter
 * capabilities, filter expressions, and XML Schema elements (complexType, sequence and so on). To
 * match namespaced XML they have to be paired with a namespace, such as one from WfsNamespaces.
 */
namespace RaldaDor.WfsServiceClient.Definitions
{
    public class WfsElements
    {
        public const string FeatureTypeList = "FeatureTypeList";
        public const string FeatureType = "FeatureType";
        /// <summary>
        /// Several names repeat the same text under different parents: "Title" and "Abstract" occur
        /// under both FeatureType and ServiceIdentification. The meaning therefore depends on which
        /// parent element is being read.
        /// </summary>
        public const string FeatureTypeName = "Name";
        public const string FeatureTypeTitle = "Title";
        public const string FeatureTypeAbstract = "Abstract";
        public const string FeatureTypeDefaultSRS = "DefaultSRS";
        public const string FeatureTypeNoSRS = "NoSRS";
        public const string FeatureTypeOtherSRS = "OtherSRS";
        public const string FeatureTypeOperations = "Operations";
        public const string FeatureTypeOperation = "Operation";
        public const string FeatureTypeOutputFormats = "OutputFormats";
        public const string FeatureTypeOutputFormat = "OutputFormat";
        public const string FeatureCollection = "FeatureCollection";

        public const string WGS84BoundingBox = "WGS84BoundingBox";
        public const string WGS84BoundingBoxLowerCorner = "LowerCorner";
        public const string WGS84BoundingBoxUpperCorner = "UpperCorner";

        public const string ServiceIdentification = "ServiceIdentification";
        public const string ServiceIdentificationTitle = "Title";
        public const string ServiceIdentificationAbstract = "Abstract";
        public const string ServiceIdentificationServiceTypeVersion = "ServiceTypeVersion";

        public const string Exception = "Exception";
        public const string ExceptionText = "ExceptionText";

        /// <summary>
        /// The filter-capabilities group mirrors the nesting of the filter capabilities section.
        /// Each plural name, such as SpatialOperators, is the container of its singular
        /// counterpart.
        /// </summary>
        public const string FilterCapab = "Filter_Capabilities";
        public const string FilterCapabSpatialCapabilities = "Spatial_Capabilities";
        public const string FilterCapabSpatialCapabilitiesGeoOprs = "GeometryOperands";
        public const string FilterCapabSpatialCapabilitiesGeoOpr = "GeometryOperand";
        public const string FilterCapabSpatialCapabilitiesSpOps = "SpatialOperators";
        public const string FilterCapabSpatialCapabilitiesSpOp = "SpatialOperator";
        public const string FilterCapabScalarCapabilities = "Scalar_Capabilities";
        public const string FilterCapabScalarCapabilitiesLogOps = "LogicalOperators";
        public const string FilterCapabScalarCapabilitiesLogOp = "LogicalOperator";
        public const string FilterCapabScalarCapabilitiesCompOps = "ComparisonOperators";
        public const string FilterCapabScalarCapabilitiesCompOp = "ComparisonOperator";
        public const string FilterCapabilitiesIdCapabilities = "Id_Capabilities";

        /// <summary>
        /// These are the filter expression element names. ScalarEqualTo and SpatialBBOX write the
        /// same texts as literals under the OGC namespace.
        /// </summary>
        public const string Filter = "Filter";
        public const string BBOX = "BBOX";
        public const string PropertyName = "PropertyName";
        public const string PropertyIsEqualTo = "PropertyIsEqualTo";
        public const string Literal = "Literal";

        /// <summary>
        /// These XML Schema element names are used for reading DescribeFeatureType schema
        /// responses.
        /// </summary>
        public const string ComplexType = "complexType";
        public const string ComplexContent = "complexContent";
        public const string Extension = "extension";
        public const string Sequence = "sequence";
        public const string Element = "element";
    }
}
