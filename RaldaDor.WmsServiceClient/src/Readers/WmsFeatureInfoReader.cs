using System.Linq;
using System.Collections.Generic;

using RestSharp;

using RaldaDor.WmsServiceClient.Errors;
using RaldaDor.WmsServiceClient.WmsEntities;

namespace RaldaDor.WmsServiceClient.Readers
{
    /// <summary>
    /// This class is responsible of downloading feature information from a Wms service.
    /// This class is not thread safe.
    /// </summary>
    public class WmsFeatureInfoReader : HttpDownloader
    {
        private string _url;
        private string _version;        

        /// <summary>
        /// Initializes a new instance of the WmsFeatureInfoReader class..
        /// </summary>
        /// <param name="url">Specifies a Wms service url.</param>
        /// <param name="version">Specifies a Wms service version.</param>
        public WmsFeatureInfoReader(string url, string version)
        {
            // Neither url nor version is checked here.
            _url = url;
            _version = version;
        }

        /// <summary>
        /// Creates a GetFeatureInfo RestRequest.
        /// </summary>
        /// <param name="layerNames">Specifies a collection of layer names to retrieve.</param>
        /// <param name="crs">Specifies a valid coordinate reference system in the Wms service.</param>
        /// <param name="styleNames">Specifies a collection of styles for the layers to retrieve.</param>
        /// <param name="imageOutputWidth">Specifies an image output width.</param>
        /// <param name="imageOutputHeight">Specifies an image output height.</param>
        /// <param name="format">Specifies an image output format. Eg. image/png</param>
        /// <param name="infoFormat">Specifies an info format. Eg. text/xml</param>
        /// <param name="i">Specifies the horizontal coordinate in Screen space.</param>
        /// <param name="j">Specifies the vertical coordinate in Screen space.</param>
        /// <param name="boundedBy">Specifies a WmsBBOX instance.</param>
        /// <returns>A RestRequest instances for making a get feature info request.</returns>
        private RestRequest ConfigureGetFeatureInfo(List<string> layerNames,
            string crs,
            List<string> styleNames,
            int imageOutputWidth,
            int imageOutputHeight, 
            string format,
            string infoFormat,
            int i,
            int j,
            WmsBBOX boundedBy)
        {
            //Setup request parameters
            var request = new RestRequest(Method.GET);
            request.AddParameter("SERVICE", "WMS");
            request.AddParameter("VERSION", _version);
            request.AddParameter("REQUEST", "GetFeatureInfo");
            // LAYERS and STYLES are joined positionally, so style n applies to layer n.
            request.AddParameter("LAYERS", string.Join(",", layerNames));
            request.AddParameter("STYLES", string.Join(",", styleNames));
            request.AddParameter("FORMAT", format);
            request.AddParameter("CRS", crs);
            request.AddParameter("WIDTH", imageOutputWidth.ToString());
            request.AddParameter("HEIGHT", imageOutputHeight.ToString());
            // The boundedBy value must not be null, or the ToString call throws.
            request.AddParameter("BBOX", boundedBy.ToString());
            // QUERY_LAYERS repeats LAYERS, so every requested layer is also queried.
            request.AddParameter("QUERY_LAYERS", string.Join(",", layerNames));
            request.AddParameter("INFO_FORMAT", infoFormat);
            request.AddParameter("I", i.ToString());
            request.AddParameter("J", j.ToString());
            return request;
        }

        /// <summary>
        /// Sends a get feature info request to a Wms service and downloads the file.
        /// </summary>
        /// <param name="layerNames">Specifies a collection of layer names to retrieve.</param>
        /// <param name="crs">Specifies a valid coordinate reference system in the Wms service.</param>
        /// <param name="styleNames">Specifies a collection of styles for the layers to retrieve.</param>
        /// <param name="imageOutputWidth">Specifies an image output width.</param>
        /// <param name="imageOutputHeight">Specifies an image output height.</param>
        /// <param name="format">Specifies an image output format. Eg. image/png</param>
        /// <param name="infoFormat">Specifies an info format. Eg. text/xml</param>
        /// <param name="i">Specifies the horizontal coordinate in Screen space.</param>
        /// <param name="j">Specifies the vertical coordinate in Screen space.</param>
        /// <param name="boundedBy">Specifies a WmsBBOX instance.</param>
        /// <param name="destinationFilePath">Specifies the destination file path.</param>
        public void Download(List<string> layerNames,
            string crs,
            List<string> styleNames, 
            int imageOutputWidth,
            int imageOutputHeight, 
            string format,
            string infoFormat,
            int i,
            int j,
            WmsBBOX boundedBy,
            string destinationFilePath)
        {
            // Each call builds a new client with the three-minute timeout.
            var client = new RestClient(_url) { Timeout = _timeout };
            // The file at the destination path is overwritten or created by DownloadToFile.
            DownloadToFile(client, 
            ConfigureGetFeatureInfo(layerNames, 
                                    crs, 
                                    styleNames, 
                                    imageOutputWidth, 
                                    imageOutputHeight, 
                                    format, 
                                    infoFormat,
                                    i,
                                    j,
                                    boundedBy), 
                            destinationFilePath);
        }
    }
}
