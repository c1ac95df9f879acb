using System;
using System.Globalization;

namespace RaldaDor.GmlLib.Utilities
{
    public static class Utils
    {
        /// <summary>
        /// Parses in invariant culture, so "1.5" reads the same under any locale; any failure,
        /// including null, returns 0.
        /// </summary>
        public static double ToDoubleSafe(string value)
        {
            try
            {
                return Double.Parse(value, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                return default;
            }
        }

        /// <summary>
        /// Drops everything up to the first colon, so "gml:Point" gives "Point". With no colon,
        /// IndexOf returns -1 and the whole string is kept.
        /// </summary>
        public static string RemoveNamespace(string name)
        {
            return name.Substring(name.IndexOf(":") + 1);
        }
    }
}
