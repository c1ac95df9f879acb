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
    public class WmsLegendReader : HttpDownloader
    {
        /// <summary>
        /// Lowercase text is sent for the transparency flag.
        /// </summary>
        private const string True = "true";
        private const string False = "false";

        private string _url;
        /// <summary>
        /// This request always uses version 1.1.0, not the client's 1.3.0.
        /// </summary>
        private string _version = "1.1.0";         //IMPORTANT: Version must be set to 1.1.0 according OGC Wms implemetation specification

        /// <summary>
        /// Initializes a new instance of the WmsLegendReader class.
        /// </summary>
        /// <param name="url">Specifies a Wms service url</param>
        public WmsLegendReader(string url)
        {
            // The url is not checked.
            _url = url;
        }

        /// <summary>
        /// Creates a get legend graphic RestRequest.
        /// </summary>
        /// <param name="layerName">Specifies a layer name for a legend graphic to retrieve.</param>
        /// <param name="format">Specifies an image output format. Eg. iamge/png</param>
        /// <param name="transparent">Specifies whether image must be transparent.</param>
        /// <returns>A RestRequest instances for making a get legend graphic request.</returns>
        private RestRequest ConfigureGetLegendGraphic(string layerName,
            string format,
            bool transparent)
        {
            //Setup request parameters
            var request = new RestRequest(Method.GET);
            request.AddParameter("SERVICE", "WMS");
            request.AddParameter("REQUEST", "GetLegendGraphic");
            request.AddParameter("VERSION", _version);
            request.AddParameter("LAYER", layerName);
            request.AddParameter("FORMAT", format);
            // The bool maps to "true" or "false".
            request.AddParameter("TRANSPARENT", transparent ? True : False);
            return request;
        }

        /// <summary>
        /// Sends a get legend graphic request to a Wms service and downloads the file.
        /// </summary>
        /// <param name="layerName">Specifies a layer name for a legend graphic to retrieve.</param>
        /// <param name="format">Specifies an image output format. Eg. iamge/png</param>
        /// <param name="transparent">Specifies whether image must be transparent.</param>
        /// <param name="destinationFilePath">Specifies the destination file path.</param>
        public void Download(string layerName,
                             string format,
                             bool transparent,
                             string destinationFilePath)
        {
            var client = new RestClient(_url) { Timeout = _timeout };
            // The file is written by the shared DownloadToFile.
            DownloadToFile(client, ConfigureGetLegendGraphic(layerName, format, transparent), destinationFilePath);
        }
    }
}
