/*
 * Small string helpers: culture-independent number parsing that falls back to zero, and stripping
 * a namespace prefix from a qualified name.
 */
using System;
using System.Globalization;

namespace RaldaDor.WfsServiceClient.Utilities
{
    public static class Utils
    {
        /// <summary>
        /// Parses with the invariant culture, so "3.5" gives 3.5 on any machine. Null or unparsable
        /// text, such as "abc", returns 0, which cannot be told apart from a real zero.
        /// </summary>
        public static double ToDoubleSafe(string value)
        {
            try
            {
                return Double.Parse(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Cuts after the first colon, so "gml:pos" gives "pos". With no colon IndexOf returns -1,
        /// the start becomes 0, and the whole name is returned. A null name throws.
        /// </summary>
        public static string RemoveNamespace(string name)
        {
            return name.Substring(name.IndexOf(":") + 1);
        }
    }
}
