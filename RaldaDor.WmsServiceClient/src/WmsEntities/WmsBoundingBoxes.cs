using System.Collections.Generic;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds a list of WmsBoundingBox instances.
    /// This class is not thread safe.
    /// </summary>
    public class WmsBoundingBoxes
    {
        /// <summary>
        /// Gets a collection of WmsBoundingBox instances.
        /// </summary>
        public List<WmsBoundingBox> Items { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsBoundingBoxes class.
        /// </summary>
        /// <param name="boundingBoxes">Specifies a collection of WmsBoundingBox instances.</param>
        public WmsBoundingBoxes(List<WmsBoundingBox> boundingBoxes)
        {
            // The list is stored by reference, so a caller that changes its list also changes
            // Items.
            Items = boundingBoxes;
        }
    }
}
