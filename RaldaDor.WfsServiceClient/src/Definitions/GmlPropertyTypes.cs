/*
 * Lists the GML property type names that the client treats as geometry, each written with the
 * "gml:" prefix. It also gives an exact string comparison for checking a type name against one of
 * them.
 */
using System;
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.Definitions
{
    public static class GmlPropertyTypes
    {
        /// <summary>
        /// Uses String.Compare, which is case-sensitive, so "GML:PointPropertyType" does not match.
        /// Two null values compare equal.
        /// </summary>
        public static bool IsType(string type, string compareType)
        {
            return String.Compare(type, compareType) == 0;
        }

        public const string CurvePropertyType = "gml:CurvePropertyType";

        public const string MultiSurfacePropertyType = "gml:MultiSurfacePropertyType";


        /// <summary>
        /// Membership is an exact string match. A type given without the "gml:" prefix is not
        /// found.
        /// </summary>
        public static readonly HashSet<string> Types = new HashSet<string>()
        {
            GmlPropertyTypes.CurvePropertyType,
            GmlPropertyTypes.MultiSurfacePropertyType,
            GmlPropertyTypes.GeometryPropertyType,
            GmlPropertyTypes.PointPropertyType
        };

        public const string GeometryPropertyType = "gml:GeometryPropertyType";
        public const string PointPropertyType = "gml:PointPropertyType";
        
    }
}
