namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds a named Wms layer.
    /// This class is not thread safe.
    /// </summary>
    public class WmsLayer
    {
        /// <summary>
        /// Gets the value of a layer parent.
        /// </summary>
        public WmsLayer Parent { get; private set; }

        /// <summary>
        /// Determines whether a layer has a valid parent Wms layer.
        /// </summary>
        public bool HasParent
        {
            // A layer is a root layer until SetParent assigns a parent.
            get
            {
                return Parent != null;
            }
        }

        /// <summary>
        /// Gets a name for the layer or style
        /// </summary>
        public string Name { get; private set; }
    
        /// <summary>
        /// Gets a title for the layer or style
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Gets a textual description of the layer or style.
        /// </summary>
        public string Abstract { get; private set; }
    
        /// <summary>
        /// Gets a value indicating whether the layer is queryable.
        /// </summary>
        public bool Queryable { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the layer is opaque.
        /// </summary>
        public bool Opaque { get; private set; }

        /// <summary>
        /// Gets a monotonocally increasing integer indicating the number of service
        /// instances the server has passed this layer through.
        /// </summary>
        public int Cascaded { get; private set; }

        /// <summary>
        /// Gets a collection of WmsKeyWord instances.
        /// </summary>
        public WmsKeywordList KeywordList { get; private set; }

        /// <summary>
        /// Gets a collection of supported CRSs.
        /// </summary>
        public WmsCRSs CRSs { get; private set; }

        /// <summary>
        /// Gets a bounding box in latitude and longitude.
        /// </summary>
        public WmsEX_GeographicBoundingBox GeographicBoundingBox { get; private set; }

        /// <summary>
        /// Gets a collection of WmsBondingBox instances.
        /// </summary>
        public WmsBoundingBoxes BoundingBoxes { get; private set; }

        /// <summary>
        /// Gets a WmsAuthorityUrl instance.
        /// </summary>
        public WmsAuthorityUrl AuthorityUrl { get; private set; }

        /// <summary>
        /// Gets a WmsIdentier instance.
        /// </summary>
        public WmsIdentifier Identifier { get; private set; }

        /// <summary>
        /// Gets a collection of WmsStyle instances.
        /// </summary>
        public WmsStyles Styles { get; private set; }

        /// <summary>
        /// Gets a collection of child WmsLayers.
        /// </summary>
        public WmsLayers Layers { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsLayer class.
        /// </summary>
        /// <param name="name">Specifies the layer name.</param>
        /// <param name="title">Specifies the layer title.</param>
        /// <param name="abstract">Specifies the layer abstract.</param>
        /// <param name="queryable">Specifies whether the layer is queryable.</param>
        /// <param name="opaque">Specifies whether the layer is opaque.</param>
        /// <param name="cascaded">Specifies a monotonocally increasing integer for the layer.</param>
        /// <param name="keywordList">Specifies a WmsKeywordList instance.</param>
        /// <param name="crss">Specifies a WmsCRSs instance.</param>
        /// <param name="geographicBoundingBox">Specifies a WmsEX_GeographicBoundingBox instance.</param>
        /// <param name="boundingBoxes">Specifies a WmsBoundingBoxes instance.</param>
        /// <param name="authorityUrl">Specifies a WmsAuthorityUrl instance.</param>
        /// <param name="identifier">Specifies a WmsIdentifier instance.</param>
        /// <param name="styles">Specifies a collection of WmsStyle instances.</param>
        /// <param name="layers">Specifies a collection of WmsLayer instances.</param>
        public WmsLayer(string name,
                        string title,
                        string @abstract,
                        bool queryable,
                        bool opaque,
                        int cascaded,
                        WmsKeywordList keywordList,
                        WmsCRSs crss,
                        WmsEX_GeographicBoundingBox geographicBoundingBox,
                        WmsBoundingBoxes boundingBoxes,
                        WmsAuthorityUrl authorityUrl,
                        WmsIdentifier identifier,
                        WmsStyles styles,
                        WmsLayers layers)
        {
            // Parent is always null at construction and is set later through SetParent, after the
            // tree is built.
            Parent = null;
            Name = name;
            Title = title;
            Abstract = @abstract;
            Queryable = queryable;
            Opaque = opaque;
            // Cascaded is stored as parsed; a value of 0 may also result from a failed parse.
            Cascaded = cascaded;
            KeywordList = keywordList;
            // This instance is changed later by SetCrss, so it must not be null and should not be
            // shared with another layer.
            CRSs = crss;
            GeographicBoundingBox = geographicBoundingBox;
            BoundingBoxes = boundingBoxes;
            AuthorityUrl = authorityUrl;
            Identifier = identifier;
            Styles = styles;
            // GetNamedLayers recurses into this value, so it must not be null, even for a leaf
            // layer.
            Layers = layers;
        }

        /// <summary>
        /// Sets the current layer's parent.
        /// </summary>
        /// <param name="parent">Specifies a WmsLayer instance.</param>
        internal void SetParent(WmsLayer parent)
        {
            // Only the reference is stored; no back-link is added to the parent's Layers.
            Parent = parent;
        }

        /// <summary>
        /// Sets the styles for child layer.
        /// </summary>
        /// <param name="styles">Specifies a WmsStyle instance.</param>
        internal void SetStyles(WmsStyles styles)
        {
            // update style
            Styles = styles;
        }

        /// <summary>
        /// Sets parent Crss to the child layer.
        /// </summary>
        /// <param name="crss">Specifies a parent WmsCRSs instance.</param>
        internal void SetCrss(WmsCRSs crss)
        {
            // update crss
            CRSs.AddCrss(crss);
        }
    }
}
