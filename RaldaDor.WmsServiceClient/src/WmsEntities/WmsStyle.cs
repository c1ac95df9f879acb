namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds a style for a Wms layer's.
    /// This class is not thread safe.
    /// </summary>
    public class WmsStyle
    {
        /// <summary>
        /// Hols a name for a style.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Holds a title for a style.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Holds a legend for a style.
        /// </summary>
        public WmsLegendUrl LegendUrl { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmSStyle class.
        /// </summary>
        /// <param name="name">Specifies a name for a style.</param>
        /// <param name="title">Specifies a title for a style.</param>
        /// <param name="legendUrl">Specifies a legend for a style.</param>
        public WmsStyle(string name, string title, WmsLegendUrl legendUrl)
        {
            // The name is what goes into STYLES; the title is for display only.
            Name = name;
            Title = title;
            // The LegendUrl may be null.
            LegendUrl = legendUrl;
        }
    }
}
