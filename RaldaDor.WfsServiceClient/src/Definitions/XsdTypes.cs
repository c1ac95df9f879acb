/*
 * Recognises simple XML Schema type names (string, decimal and double) as they appear in type
 * attributes. Each type is accepted both bare and with the "xsd:" prefix. Types collects all six
 * spellings for a single membership test.
 */
using System;
using System.Collections.Generic;

namespace RaldaDor.WfsServiceClient.Definitions
{
    public static class XsdTypes
    {
        /// <summary>
        /// Compares exactly and case-sensitively using String.Compare.
        /// </summary>
        public static bool IsType(string type, string compareType)
        {
            return String.Compare(type, compareType) == 0;
        }

        /// <summary>
        /// Only the prefixes "" and "xsd:" are recognised. For example, "xs:string" returns false
        /// because it matches neither constant.
        /// </summary>
        public static bool IsStringType(string type)
        {
            return IsType(type, StringPropertyType) || IsType(type, StringPropertyTypeFQ);
        }

        public static bool IsDecimalType(string type)
        {
            return IsType(type, DecimalPropertyType) || IsType(type, DecimalPropertyTypeFQ);
        }

        public static bool IsDoubleType(string type)
        {
            return IsType(type, DoublePropertyType) || IsType(type, DoublePropertyTypeFQ);
        }

        //simple
        public const string StringPropertyType = "string";

        public const string StringPropertyTypeFQ = "xsd:string";
        public const string DecimalPropertyType = "decimal";

        public const string DecimalPropertyTypeFQ = "xsd:decimal";
        public const string DoublePropertyType = "double";

        public const string DoublePropertyTypeFQ = "xsd:double";



        /// <summary>
        /// Contains the bare and prefixed spelling of every recognised type, so it matches exactly
        /// when one of the Is…Type checks does.
        /// </summary>
        public static readonly HashSet<string> Types = new HashSet<string>()
        {
            StringPropertyType, StringPropertyTypeFQ,
            DecimalPropertyType, DecimalPropertyTypeFQ,
            DoublePropertyType, DoublePropertyTypeFQ
        };

    }
}
