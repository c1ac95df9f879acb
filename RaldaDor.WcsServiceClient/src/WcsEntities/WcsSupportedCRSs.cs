namespace RaldaDor.WcsServiceClient.WcsEntities
{
    /// <summary>
    /// Each property holds the raw element text, which may list several CRS codes; no splitting is
    /// done.
    /// </summary>
    public class WcsSupportedCRSs
    {
        /// <summary>
        /// Gets the CRS for request and response
        /// </summary>
        public string RequestResponseCRSs { get; private set; }

        /// <summary>
        /// Gets the CRS native
        /// </summary>        
        public string NativeCRSs { get; private set; }

        /// <summary>
        /// Gets the CRS for requests
        /// </summary>        
        public string RequestCRSs { get; private set; }

        /// <summary>
        /// Gets the CRS for responses
        /// </summary>
        public string ResponseCRSs { get; private set; }

        public WcsSupportedCRSs(string requestResponseCRSs, string nativeCRSs, string requestCRSs, string responseCRSs)
        {
            RequestResponseCRSs = requestResponseCRSs;
            NativeCRSs = nativeCRSs;
            RequestCRSs = requestCRSs;
            ResponseCRSs = responseCRSs;
        }
    }
}
