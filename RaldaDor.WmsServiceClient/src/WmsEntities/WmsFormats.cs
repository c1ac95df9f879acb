using System.Collections.Generic;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds a WmsFormat collection for a specific service request.
    /// This class is not thread safe.
    /// </summary>
    public class WmsFormats
    {
        /// <summary>
        /// Gets a collection of WmsFormat instances.
        /// </summary>
        public List<WmsFormat> Items { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsFormats class.
        /// </summary>
        /// <param name="formats">Specifies a collection of WmsFormat instances.</param>
        public WmsFormats(List<WmsFormat> formats)
        {
            // The list is stored by reference.
            Items = formats;
        }
    }
}
