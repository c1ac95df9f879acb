namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds an identifier for a Wms layer.
    /// This class is not thread safe.
    /// </summary>
    public class WmsIdentifier
    {
        /// <summary>
        /// Gets the authority of the identifier.
        /// </summary>
        public string Authority { get; private set; }

        /// <summary>
        /// Gets the value of the identifier.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsIdentifier class.
        /// </summary>
        /// <param name="authority">Specifies an authority.</param>
        /// <param name="value">Specifies a value.</param>
        public WmsIdentifier(string authority, string value)
        {
            // The authority is expected to match a WmsAuthorityUrl name, but that match is not
            // enforced here.
            Authority = authority;
            Value = value;
        }
    }
}
