using System;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds the link to an image with information about the meaning of the styles.
    /// This class is not thread safe.
    /// </summary>
    public class WmsLegendUrl
    {
        /// <summary>
        /// Gets a width size for a legend.
        /// </summary>
        public int Width { get; private set; }

        /// <summary>
        /// Gets a height size for a legend.
        /// </summary>
        public int Height { get; private set; }

        /// <summary>
        /// Gets a WmsFormat type for a legend.
        /// </summary>
        public WmsFormat Format { get; private set; }

        /// <summary>
        /// Gets an Url for a legend.
        /// </summary>
        public Uri Url { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsLegendUrl class.
        /// </summary>
        /// <param name="width">Specifies a value for the width size.</param>
        /// <param name="height">Specifies a value for the height size.</param>
        /// <param name="format">Specifies a WmsFormat instance.</param>
        /// <param name="url">Specifies a legend image url.</param>
        public WmsLegendUrl(int width,
                            int height,
                            WmsFormat format,
                            Uri url)
        {
            // The size is stored as given, with no range check.
            Width = width;
            Height = height;
            Format = format;
            Url = url;
        }
    }
}
