/*
 * Holds unqualified XML attribute names read from capabilities, schema and exception documents.
 * SpatialOperatorName and XsdElementName share the value "name". These are static fields rather
 * than constants, so they are read at run time.
 */
namespace RaldaDor.WfsServiceClient.Definitions
{
    public static class WfsAttributes
    {
        public static string WGS84BoundingBoxDimension = "dimensions";

        public static string WGS84BoundingBoxCrs = "crs";

        public static string SpatialOperatorName = "name";

        public static string XsdElementType = "type";

        public static string XsdElementName = "name";

        public static string XsdSubstitutionGroup = "substitutionGroup";

        public static string XsdTargetName = "targetNamespace";

        public static string OwsExceptionCode = "exceptionCode";

        public static string OwsLocator = "locator";
    }
}
