using System.Linq;

using RestSharp;

using RaldaDor.WmsServiceClient.Errors;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace RaldaDor.WmsServiceClient.Readers
{
    /// <summary>
    /// This class is responsible of downloading a legend image from a Wms service.
    /// This class is not thread safe.
    /// </summary>
    public class WmsLegendUrlReader : HttpDownloader
    {
        private string _url;

        /// <summary>
        /// Initializes a new instance of the WmsLegendUrlReader class.
        /// </summary>
        /// <param name="url">Specifies a Wms service url</param>
        /// <param name="version">Specifies a Wms service version.</param>
        public WmsLegendUrlReader(string url, string version)
        {
            // The version argument is not stored.
            _url = url;
        }

        /// <summary>
        /// Sends a request to the Wms service url and downloads the file.
        /// </summary>
        /// <param name="url">The url for a legend.</param>
        /// <param name="destinationFilePath">Specifies the destination file path.</param>
        public void Download(string url, string destinationFilePath)
        {
            var client = new RestClient(url) { Timeout = _timeout };

            var request = new RestRequest();

            // The request has no parameters, so the legend url is fetched as it stands.
            DownloadToFile(client, request, destinationFilePath);
        }
    }
}
