/*
 * Prefixed GML property type names, gathered in the Types set for membership tests.
 */
using System.Collections.Generic;

namespace RaldaDor.GmlLib.Definitions
{
    public static class GmlPropertyTypes
    {
        public const string CurvePropertyType = "gml:CurvePropertyType";
        public const string MultiSurfacePropertyType = "gml:MultiSurfacePropertyType";
        public const string GeometryPropertyType = "gml:GeometryPropertyType";
        public const string PointPropertyType = "gml:PointPropertyType";

        public static readonly HashSet<string> Types = new HashSet<string>()
        {
            CurvePropertyType,
            MultiSurfacePropertyType,
            GeometryPropertyType,
            PointPropertyType,
        };

        /// <summary>
        /// string.Compare is case-sensitive and culture-aware; two nulls count as equal, and a null
        /// never equals a non-null string.
        /// </summary>
        public static bool IsType(string type, string compareType)
        {
            return string.Compare(type, compareType) == 0;
        }
    }
}
