namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds the capabilities of a Wms service.
    /// This class is not thread safe.
    /// </summary>
    public class WmsCapabilities
    {
        /// <summary>
        /// Gets the Wms service information.
        /// </summary>
        public WmsService Service { get; private set; }

        /// <summary>
        /// Gets the Wms service capability.
        /// </summary>
        public WmsCapability Capability { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsCapabilities class.
        /// </summary>
        /// <param name="service">Specifies a WmsService instance.</param>
        /// <param name="capability">Specifies a WmsCapability instance.</param>
        public WmsCapabilities(WmsService service, WmsCapability capability)
        {
            // Service and capability are stored without null checks.
            Service = service;
            Capability = capability;
        }
    }
}
