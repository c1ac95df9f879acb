using System.Collections.Generic;
using System.Linq;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds a collection of layers for a specific layer.
    /// This class is not thread safe.
    /// </summary>
    public class WmsLayers
    {
        /// <summary>
        /// Gets the value of a layer parent.
        /// </summary>
        public WmsLayer Parent { get; private set; }

        /// <summary>
        /// Determines whether this layer collection has a valid parent.
        /// </summary>
        public bool HasParent
        {
            get
            {
                // The parent is set only through SetParent.
                return Parent != null;
            }
        }

        /// <summary>
        /// Determines whether this layer collection has a colletion of WmsLayer instances.
        /// </summary>
        public bool HasItems
        {
            get
            {
                // Null and empty lists are both treated as having no items.
                return Items != null && Items.Count > 0;
            }
        }

        /// <summary>
        /// Gets a collection of WmsLayer instances.
        /// </summary>
        public List<WmsLayer> Items { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsLayers class.
        /// </summary>
        /// <param name="layers">Specifies a collection of WmsLayer instances.</param>
        public WmsLayers(List<WmsLayer> layers)
        {
            // The list is stored by reference and may be null; the methods below throw on null.
            Items = layers;
        }

        /// <summary>
        /// Sets parent styles to each layer within this collection.
        /// </summary>
        /// <param name="styles">Specifies a WmsStyles instance.</param>
        internal void SetStyles(WmsStyles styles)
        {
            // Set parent style to each child layer
            foreach (var layer in Items)
            {
                // A child keeps its own styles and takes the parent's only when it has none; this
                // throws if the child's Styles is null.
                if (!layer.Styles.HasItems)
                {
                    layer.SetStyles(styles);
                }
            }
        }

        /// <summary>
        /// Sets parent crss to each layer within this collection.
        /// </summary>
        /// <param name="crss">Specifies a WmsCRSs instance.</param>
        internal void SetCrss(WmsCRSs crss)
        {
            // Set parent crss to each child layer
            foreach (var layer in Items)
            {
                // Every child gets the parent CRSs merged in, whatever it already has.
                layer.SetCrss(crss);
            }
        }

        /// <summary>
        /// Sets the parent layer of this current collection.
        /// </summary>
        /// <param name="parent">Specifies a WmsLayer instance.</param>
        internal void SetParent(WmsLayer parent)
        {
            // The collection and each child point to the same parent.
            this.Parent = parent;

            // Set the parent to each child layer
            foreach (var layer in Items)
            {
                layer.SetParent(parent);
            }
        }

        /// <summary>
        /// Gets only named layers
        /// </summary>
        /// <returns>All named layers in the collection.</returns>
        public List<WmsLayer> GetNamedLayers()
        {
            // Only layers with a non-empty Name are included; a titled group layer without a name
            // is skipped, but its children are still searched.
            var items = Items.Where(e => !string.IsNullOrEmpty(e.Name)).Select(e => e).ToList();

            foreach (var item in Items)
            {
                // The search is depth-first and puts all of this level's named layers before those
                // of their descendants.
                items.AddRange(item.Layers.GetNamedLayers());
            }

            return items;
        }
    }
}
