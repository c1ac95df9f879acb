namespace RaldaDor.WcsServiceClient.WcsEntities
{
    /// <summary>
    /// A WcsCapabilities represents the capabilities of the WCS server.
    /// </summary>
    public class WcsCapabilities
    {
        /// <summary>
        /// Gets the WCS service description of the server.
        /// </summary>
        public WcsService Service { get; private set; }

        /// <summary>
        /// Gets the content metadata that describes available coverage dataset on the server.
        /// </summary>
        public WcsContentMetadata ContentMetadata { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WcsCapabilities class.
        /// </summary>
        /// <param name="service">Initializes the WcsCapabilities with the specified WcsService given by the server.</param>
        /// <param name="contentMetadata">Initializes the WcsCapabilities with the specified WcsContentMetadata given by the server.</param>
        public WcsCapabilities(WcsService service, WcsContentMetadata contentMetadata)
        {
            // Both parts are stored as given; null is not rejected.
            Service = service;
            ContentMetadata = contentMetadata;
        }
    }
}
