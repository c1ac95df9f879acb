using System;
using System.Linq;
using System.Globalization;

namespace RaldaDor.WmsServiceClient.Utilities
{
    #region Utils

    /// <summary>
    /// This class holds helper methods for task specific processes.
    /// This class also adds scope to operation method calls to help avoid namespace pollution
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Tries to parse a string to a double
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double ToDoubleSafe(this string value)
        {
            try
            {
                // Parsing uses the invariant culture, so "1.5" gives 1.5 whatever the machine's
                // locale is.
                return double.Parse(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // Null, empty, malformed or out-of-range text all return 0.0, so a caller cannot
                // tell a failed parse from a real zero.
                return 0.0;
            }
        }

        /// <summary>
        /// Tries to parse a string integer to a bool
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ToBoolSafe(this string value)
        {
            try
            {
                // Only an integer equal to 1 gives true; "true", "0", "2" and unparseable text all
                // give false.
                return int.Parse(value) == 1;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Tries to parse a string integer to an int
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int ToIntSafe(this string value)
        {
            try
            {
                return int.Parse(value);
            }
            catch (Exception)
            {
                // Failed or overflowing input returns 0, the same as a parsed "0".
                return 0;
            }
        }

        /// <summary>
        /// Removes the namespace from an xml element name.
        /// </summary>
        /// <param name="name">The element name.</param>
        public static string RemoveNamespace(string name)
        {
            // When there is no colon, IndexOf returns -1, so Substring(0) returns the whole name;
            // "wms:Layer" gives "Layer".
            return name.Substring(name.IndexOf(":") + 1);
        }

        /// <summary>
        /// Creates a new location instance of an Uri.
        /// </summary>
        /// <param name="text">The location as a string.</param>
        /// <returns>An new instance of Uri is returned.</returns>
        public static Uri GetUri(this string text)
        {
            // UriBuilder adds a scheme when the text has none, so "host/path" becomes an http URI.
            return new UriBuilder(text).Uri;
        }
    }

    #endregion
}
