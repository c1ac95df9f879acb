using System.Linq;
using System.Collections.Generic;

using RestSharp;

using RaldaDor.WmsServiceClient.Errors;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace RaldaDor.WmsServiceClient.Readers
{
    /// <summary>
    /// This class is responsible of downloading a map image from a Wms service.
    /// This class is not thread safe.
    /// </summary>
    public class WmsMapReader : HttpDownloader
    {
        /// <summary>
        /// The url and version are set in the constructor.
        /// </summary>
        private string _url;
        private string _version;        

        /// <summary>
        /// Creates a get map RestRequest.
        /// </summary>
        /// <param name="layerNames">Specifies a collection of layer names to retrieve.</param>
        /// <param name="crs">Specifies a valid coordinate reference system in the Wms service.</param>
        /// <param name="styleNames">Specifies a collection of styles for the layers to retrieve.</param>
        /// <param name="imageOutputWidth">Specifies an image output width.</param>
        /// <param name="imageOutputHeight">Specifies an image output height.</param>
        /// <param name="format">Specifies an image output format. Eg. image/png</param>
        /// <param name="boundedBy">Specifies a WmsBBOX instance.</param>
        /// <returns>A RestRequest instances for making a get map request.</returns>
        private RestRequest ConfigureGetMapRequest(List<string> layerNames,
            string crs,
            List<string> styleNames, 
            int imageOutputWidth,
            int imageOutputHeight, 
            string format,
            WmsBBOX boundedBy)
        {
            //Setup request parameters
            var request = new RestRequest(Method.GET);
            request.AddParameter("SERVICE", "WMS");
            request.AddParameter("VERSION", _version);
            request.AddParameter("REQUEST", "GetMap");
            // The layer and style lists must align by position.
            request.AddParameter("LAYERS", string.Join(",", layerNames));
            request.AddParameter("STYLES", string.Join(",", styleNames));
            request.AddParameter("FORMAT", format);
            request.AddParameter("CRS", crs);
            request.AddParameter("WIDTH", imageOutputWidth.ToString());
            request.AddParameter("HEIGHT", imageOutputHeight.ToString());
            // The BBOX axis order follows the chosen CRS.
            request.AddParameter("BBOX", boundedBy.ToString());
            return request;
        }

        /// <summary>
        /// Initializes a new instance of the WmsMapReader class.
        /// </summary>
        /// <param name="url">Specifies a Wms service url.</param>
        /// <param name="version">Specifies a Wms service version.</param>
        public WmsMapReader(string url, string version)
        {
            _url = url;
            // Neither value is checked.
            _version = version;
        }

        /// <summary>
        /// Sends a get map request to a Wms service and downloads the file.
        /// </summary>
        /// <param name="layerNames">Specifies a collection of layer names to retrieve.</param>
        /// <param name="crs">Specifies a valid coordinate reference system in the Wms service.</param>
        /// <param name="styleNames">Specifies a collection of styles for the layers to retrieve.</param>
        /// <param name="imageOutputWidth">Specifies an image output width.</param>
        /// <param name="imageOutputHeight">Specifies an image output height.</param>
        /// <param name="format">Specifies an image output format. Eg. image/png</param>
        /// <param name="boundedBy">Specifies a WmsBBOX instance.</param>
        /// <param name="destinationFilePath">Specifies the destination file path.</param>
        public void Download(List<string> layerNames,
            string crs,
            List<string> styleNames, 
            int imageOutputWidth,
            int imageOutputHeight, 
            string format,
            WmsBBOX boundedBy,
            string destinationFilePath)
        {
            // Each call builds a new client with the shared timeout.
            var client = new RestClient(_url) { Timeout = _timeout };
            // The map image is written to the destination path through DownloadToFile.
            DownloadToFile(client, ConfigureGetMapRequest(layerNames, crs, styleNames, imageOutputWidth, imageOutputHeight, format, boundedBy), destinationFilePath);
        }
    }
}
