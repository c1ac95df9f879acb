using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds the list of Crs for a Wms layer
    /// This class is not thread safe.
    /// </summary>
    public class WmsCRSs
    {
        /// <summary>
        /// Gets or sets a collection of Crs.
        /// </summary>
        public List<Uri> Items { get; set; }

        /// <summary>
        /// Initializes a new instance of the WmsCRSs class.
        /// </summary>
        /// <param name="crss">Specifies a collection of Crs.</param>
        public WmsCRSs(List<Uri> crss)
        {
            // The list is stored by reference; null is allowed, and AddCrss treats it as empty.
            Items = crss;
        }

        /// <summary>
        /// Adds a collection of WmsCRSs instances to the current collection.
        /// </summary>
        /// <param name="crss">Specifies an WmsCRSs instance.</param>
        internal void AddCrss(WmsCRSs crss)
        {
            if (Items != null && Items.Count > 0)
            {
                // Union drops duplicates and keeps the existing items first; [A,B] with [B,C]
                // gives [A,B,C].
                Items = Items.Union(crss.Items).ToList();
            }
            else
            {
                // With an empty or null current list, the incoming list is shared, not copied, and
                // a null crss throws here.
                Items = crss.Items;
            }
        }
    }
}
