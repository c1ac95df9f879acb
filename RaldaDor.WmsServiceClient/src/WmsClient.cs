using RaldaDor.WmsServiceClient.Builders;
using RaldaDor.WmsServiceClient.Readers;

using RaldaDor.WmsServiceClient.WmsEntities;

using RaldaDor.WmsServiceClient.Errors;

using RaldaDor.WmsServiceClient.Definitions;

namespace RaldaDor.WmsServiceClient
{
    /// <summary>
    /// WmsClient is an implementation for a Wms client. 
    /// Use this class to make operations with a Wms service.
    /// </summary>
    public class WmsClient
    {
        /// <summary>
        /// Defines the progress status of a Wms client operation.
        /// </summary>
        public enum ProgressStatus { Processing, Terminate };

        /// <summary>
        /// Defines a progress handler.
        /// </summary>
        public delegate void OnProgress(ProgressStatus status);

        /// <summary>
        /// The Wms version used by WmsClient.
        /// </summary>
        private const string _version = "1.3.0";

        /// <summary>
        /// Gets or sets the url of a Wms service.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Fires when progress is updated.
        /// </summary>
        public event OnProgress OnProgressEvent;
        /// <summary>
        /// Initializes a new instance of the WmsClient class.
        /// </summary>
        public WmsClient()
        {
            // The empty Url is kept until a caller sets one; GetCapabilities rejects an empty Url
            // through the reader's argument check.
            Url = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the WmsClient class.
        /// </summary>
        /// <param name="url">Specifies the Wms service url.</param>
        public WmsClient(string url)
        {
            Url = url;
        }

        /// <summary>
        /// Gets the Wms service capabilities.
        /// </summary>
        public WmsCapabilities GetCapabilities()
        {
            // Create a capabilities reader
            var reader = new WmsCapabilitiesReader(Url, _version);

            // Create a capabilities builder
            var builder = new WmsCapabilitiesBuilder();

            // Send a GetCapabilites XML request to the Wms service and build a WmsCapabilities
            var result = builder.Build(reader.Read());

            // The event fires only after the build succeeds, so a failed read or build throws
            // before any Terminate notice is sent.
            if (OnProgressEvent != null)
            {
                // Task progress
                OnProgressEvent(WmsClient.ProgressStatus.Terminate);
            }

            // Only Terminate is raised here; Processing is never sent by this method.
            return result;
        }

        /// <summary>
        /// Downloads a collection of layers as a map according the specified arguments.
        /// The file is downloaded to the specified path.
        ///
        /// Note: Support for available imagoutput formats can be retrieved from the Wms service capabilities
        /// Note: Support for available coordinate reference systems can be retrieved from the Wms service capabilities.
        /// Note: Support for available layer names can be retrieved from the Wms service capabilities.
        /// Note: Support for available layer styles can be retrieved from Wms service capabilities.
        /// </summary>
        /// <param name="layerNames">Specifies a collection of layer names to retrieve.</param>
        /// <param name="crs">Specifies a coordinate reference system supported from the Wms service.</param>
        /// <param name="styleNames">Specifies a collection of layer styles.</param>
        /// <param name="imageOutputWidth">Specifies an image output width.</param>
        /// <param name="imageOutputHeight">Specifies an image output height.</param>
        /// <param name="format">Specifies an image format. Ex: image/png</param>
        /// <param name="boundedBy">Specifies the bounding coordinates.</param>
        /// <param name="destinationFilePath">Specifies the destination file path.</param>
        public void DownloadMap(System.Collections.Generic.List<string> layerNames,
                                string crs,
                                System.Collections.Generic.List<string> styleNames,
                                int imageOutputWidth,
                                int imageOutputHeight,
                                string format,
                                WmsBBOX boundedBy,
                                string destinationFilePath)
        {
            // Verify whether some argument is missing
            if (layerNames.Count == 0 || string.IsNullOrEmpty(crs) || styleNames.Count == 0 ||
                string.IsNullOrEmpty(format) || string.IsNullOrEmpty(destinationFilePath))
            {
                // OnError always throws, so none of the code below runs for invalid arguments.
                // Null lists are not checked and throw a NullReferenceException at Count before
                // this point.
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.InvalidArgument);
            }

            // Create a map reader
            var reader = new WmsMapReader(Url, _version);

            // Download a map to the specified path
            reader.Download(layerNames, crs, styleNames, imageOutputWidth,
                            imageOutputHeight, format, boundedBy,
                            destinationFilePath);

            // This event fires only after the file has been written and the response status
            // checked, because DownloadToFile throws on failure.
            if (OnProgressEvent != null)
            {
                // Task progress
                OnProgressEvent(WmsClient.ProgressStatus.Terminate);
            }
        }

        /// <summary>
        /// Downloads information according the specified arguments.
        /// The file is downloaded to the specified path.
        ///
        /// Note: Support for available imagoutput formats can be retrieved from the Wms service capabilities
        /// Note: Support for available coordinate reference systems can be retrieved from the Wms service capabilities.
        /// Note: Support for available layer names can be retrieved from the Wms service capabilities.
        /// Note: Support for available layer styles can be retrieved from Wms service capabilities.
        /// Note: Support for available info formats can be retrieved from Wms service capabilities.
        /// </summary>
        /// <param name="layerNames">Specifies a collection of layer names to retrieve.</param>
        /// <param name="crs">Specifies a coordinate reference system supported from the Wms service.</param>
        /// <param name="styleNames">Specifies a collection of layer styles.</param>
        /// <param name="imageOutputWidth">Specifies an image output width.</param>
        /// <param name="imageOutputHeight">Specifies an image output height.</param>
        /// <param name="format">Specifies an image format. Ex: image/png</param>
        /// <param name="infoFormat">Specifies an info format. Ex: text/xml</param>
        /// <param name="i">Specifies the horizontal coordinate in Screen space.</param>
        /// <param name="j">Specifies the vertical coordinate in Screen space.</param>
        /// <param name="boundedBy">Specifies the bounding coordinates.</param>
        /// <param name="destinationFilePath">Specifies the destination file path.</param>
        public void DownloadFeatureInfo(System.Collections.Generic.List<string> layerNames,
                                string crs,
                                System.Collections.Generic.List<string> styleNames,
                                int imageOutputWidth,
                                int imageOutputHeight,
                                string format,
                                string infoFormat,
                                int i,
                                int j,
                                WmsBBOX boundedBy,
                                string destinationFilePath)
        {
            // Verify whether some argument is missing
            if (layerNames.Count == 0 || string.IsNullOrEmpty(crs) ||
                styleNames.Count == 0 || string.IsNullOrEmpty(format) ||
                string.IsNullOrEmpty(infoFormat) || string.IsNullOrEmpty(destinationFilePath))
            {
                // As in DownloadMap, this throws, so no request is sent. The width, height, i, j
                // and boundedBy values are not validated here.
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.InvalidArgument);
            }

            // Create a feature reader
            var reader = new WmsFeatureInfoReader(Url, _version);

            // Download feature information to the specified path
            reader.Download(layerNames, crs, styleNames, imageOutputWidth,
                            imageOutputHeight, format, infoFormat, i, j, boundedBy,
                            destinationFilePath);

            // This event is raised only on success, since any download or status failure throws
            // first.
            if (OnProgressEvent != null)
            {
                // Task progress
                OnProgressEvent(WmsClient.ProgressStatus.Terminate);
            }
        }

        /// <summary>
        /// Downloads a legend map for a layer according to the specified arguments.
        /// The file is downloaded to the specified path.
        /// </summary>
        /// <param name="layerName">Specifies a layer name to retrieve.</param>
        /// <param name="format">Specifies an image format. Ex: image/png</param>
        /// <param name="transparent">Specifies whether map must be transparent.</param>
        /// <param name="destinationFilePath">Specifies the destination file path.</param>
        public void DownloadLegend(string layerName,
                                   string format,
                                   bool transparent,
                                   string destinationFilePath)
        {
            // Verify whether some argument is missing
            if (string.IsNullOrEmpty(layerName) || string.IsNullOrEmpty(format) || string.IsNullOrEmpty(destinationFilePath))
            {
                // This call throws, so no file is created for a missing layer, format or
                // destination path.
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.InvalidArgument);
            }

            // Create a legend reader
            var reader = new WmsLegendReader(Url);

            // Download a legend image to the specified path
            reader.Download(layerName, format, transparent, destinationFilePath);

            // Terminate is raised once, after the legend file is written and the status is OK.
            if (OnProgressEvent != null)
            {
                // Task progress
                OnProgressEvent(WmsClient.ProgressStatus.Terminate);
            }
        }
    }
}
