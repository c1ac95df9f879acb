using System.Collections.Generic;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds a collection of WmsStyle for a Wms layer.
    /// This class is not thread safe.
    /// </summary>
    public class WmsStyles
    {
        /// <summary>
        /// Determines whether an item collection contains one or more WmsStyle instances.
        /// </summary>
        public bool HasItems
        {
            get
            {
                // This throws if Items is null, unlike WmsLayers.HasItems.
                return Items.Count > 0;
            }
        }

        /// <summary>
        /// Gets a collection of WmsStyle instances.
        /// </summary>
        public List<WmsStyle> Items { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsStyles class.
        /// </summary>
        /// <param name="styles">Specifies a collection of WmsStyle instances.</param>
        public WmsStyles(List<WmsStyle> styles)
        {
            // The list is stored by reference.
            Items = styles;
        }
    }
}
