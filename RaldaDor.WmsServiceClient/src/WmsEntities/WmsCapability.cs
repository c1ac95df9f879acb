namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds a server capability for a Wms service.
    /// This class is not thread safe.
    /// </summary>
    public class WmsCapability
    {
        /// <summary>
        /// Gets a Wms service server request.
        /// </summary>
        public WmsRequest Request { get; private set; }

        /// <summary>
        /// Gets a collection of layers in the Wms service server.
        /// </summary>
        public WmsLayers Layers { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsCapability class.
        /// </summary>
        /// <param name="request">Specifies a WmsRequest instance.</param>
        /// <param name="layers">Specifies a WmsLayers instance.</param>
        public WmsCapability(WmsRequest request, WmsLayers layers)
        {
            // Request and Layers are stored as given; either may be null.
            Request = request;
            Layers = layers;
        }

        /// <summary>
        /// Gets only the named layers
        /// </summary>
        /// <returns>All named layers in the collection.</returns>
        public WmsLayers GetNamedLayers()
        {
            // This throws if Layers is null. The result is a new wrapper with no parent set.
            return new WmsLayers(Layers.GetNamedLayers());
        }
    }
}
