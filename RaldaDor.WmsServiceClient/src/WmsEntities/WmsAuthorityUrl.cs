using System;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class represents a wms layer's authority base online resource
    /// </summary>
    public class WmsAuthorityUrl
    {
        /// <summary>
        /// Gets a name for the Url Authority
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets an online resource base uri for the Url Authority
        /// </summary>
        public Uri Url { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsAuthorityUrl class.
        /// </summary>
        /// <param name="name">Specifies an authority name.</param>
        /// <param name="url">Specifies an authority url.</param>
        public WmsAuthorityUrl(string name, Uri url)
        {
            // Name and Url are stored as given, and either may be null.
            Name = name;
            // The Url is kept as a Uri object, not re-parsed here.
            Url = url;
        }
    }
}
