namespace RaldaDor.WcsServiceClient.Definitions
{
    /// <summary>
    /// Represent the WCS attributes.
    /// </summary>
    public class WcsAttributes
    {
        // Properties
        public static string Code = "code";
        /// <summary>
        /// Attribute names, read as plain unqualified names.
        /// </summary>
        public static string Locator = "locator";
        public static string SRSName = "srsName";
    }
}
