using System;

namespace RaldaDor.WmsServiceClient.WmsEntities
{
    /// <summary>
    /// This class holds the http urls for a DCPType.
    /// This class is not thread safe.
    /// </summary>
    public class WmsHTTP
    {
        /// <summary>
        /// Gets the url for http get requests.
        /// </summary>
        public Uri GetUrl { get; private set; }

        /// <summary>
        /// Gets the url for http post requests.
        /// </summary>
        public Uri PostUrl { get; private set; }

        /// <summary>
        /// Initializes a new instance of the WmsHTTP class.
        /// </summary>
        /// <param name="getUrl">Specifies a get url.</param>
        /// <param name="postUrl">Specifies a post url.</param>
        public WmsHTTP(Uri getUrl, Uri postUrl)
        {
            // The GET and POST urls are independent, and either may be null when the service lists
            // only one.
            GetUrl = getUrl;
            PostUrl = postUrl;
        }
    }
}
