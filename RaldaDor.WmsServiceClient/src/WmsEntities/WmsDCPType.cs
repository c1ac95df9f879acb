namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds a DCPType for a specific service request.
    /// This class is not thread safe.
    /// </summary>
    public class WmsDCPType
    {
        /// <summary>
        /// Holds a collection of http types for a DCPType.
        /// </summary>
        public WmsHTTP Http { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsDCPType class.
        /// </summary>
        /// <param name="http">Specifies a WmsHTTP instance.</param>
        public WmsDCPType(WmsHTTP http)
        {
            // The Http value may be null.
            Http = http;
        }
    }
}
