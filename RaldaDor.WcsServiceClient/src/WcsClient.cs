using System;
using RaldaDor.WcsServiceClient.Builders;
using RaldaDor.WcsServiceClient.Readers;
using RaldaDor.WcsServiceClient.WcsEntities;
using RaldaDor.WcsServiceClient.Errors;

namespace RaldaDor.WcsServiceClient
{
    /// <summary>
    /// Client for a WCS service at Url; each call builds a fresh reader, so one instance can be
    /// reused for several requests.
    /// </summary>
    public class WcsClient
    {
        /// <summary>
        /// Sent as the VERSION parameter on every request; the builders read WCS 1.0 element names,
        /// so changing this alone would not switch the protocol.
        /// </summary>
        private const string _version = "1.0.0";

        /// <summary>
        /// Gets the OGC WCS service endpoint
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// The current  ProgressStatus
        /// </summary>
        public enum ProgressStatus
        {
            /// <summary>
            /// Terminate is raised after a call finishes; Processing before a coverage description
            /// is requested.
            /// </summary>
            Processing, Terminate
        }

        /// <summary>
        /// Defines the programming contract for a progress event handler.
        /// </summary>
        /// <param name="status">The current ProgressStatus</param>
        public delegate void OnProgress(WcsClient.ProgressStatus status);

        /// <summary>
        /// Event to notify the progress of a request.
        /// </summary>
        public event OnProgress OnProgressEvent;

        /// <summary>
        /// Initializes a new instance of the WCS client class.
        /// </summary>
        public WcsClient()
        {
            // An empty Url makes every reader constructor throw InvalidArgument, so Url must be
            // set before any request.
            Url = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the WCS client class.
        /// </summary>
        /// <param name="url">The WCS service endpoint</param>
        public WcsClient(string url)
        {
            Url = url;
        }

        /// <summary>
        /// Gets the capabilities of the WCS service.
        /// </summary>        
        /// <returns>A WcsCapabilities that describe the the WCS service.</returns>
        public WcsCapabilities GetCapabilities()
        {
            // The reader throws InvalidArgument at construction if Url is null or empty.
            WcsCapabilitiesReader reader = new WcsCapabilitiesReader(Url, _version);
            WcsCapabilitiesBuilder builder = new WcsCapabilitiesBuilder();
            WcsCapabilities wcsCapabilities = builder.Build(reader.Read());

            // Raised only on success; any failure in reading or building throws before this point.
            if (OnProgressEvent != null)
            {
                this.OnProgressEvent.Invoke(ProgressStatus.Terminate);
            }

            return wcsCapabilities;
        }

        /// <summary>
        /// Gets the coverage description of the WCS service.
        /// </summary>                   
        /// <param name="coverage">The identifier of the requested coverage</param>
        /// <returns>A WcsCoverageDescription that describe the coverage.</returns>
        public WcsCoverageDescription GetCoverageDescription(string coverage)
        {
            // OnError always throws, so a null or empty coverage never reaches the service.
            if (String.IsNullOrEmpty(coverage))
            {
                WcsClientErrors.OnError(WcsClientErrors.ErrorCode.InvalidArgument);
            }          

            WcsCoverageDescriptionReader reader = new WcsCoverageDescriptionReader(Url, _version);
            WcsCoverageDescriptionBuilder builder = new WcsCoverageDescriptionBuilder();

            if (this.OnProgressEvent != null)
            {
                this.OnProgressEvent.Invoke(ProgressStatus.Processing);
            }

            WcsCoverageDescription wcsCoverageDescription = builder.Build(reader.Read(coverage));

            if (OnProgressEvent != null)
            {
                this.OnProgressEvent.Invoke(ProgressStatus.Terminate);
            }

            return wcsCoverageDescription;
        }

        /// <summary>
        /// Gets the image from the WCS.
        /// </summary>                   
        /// <param name="coverage">The identifier of the requested coverage</param>        
        /// <param name="format">The image output format</param>      
        /// <param name="crs">The coordinate reference system for incoming data</param>                        
        /// <param name="responseCrs">The reference system of the response</param>              
        /// <param name="imageOutputWidth">The image output width</param>        
        /// <param name="imageOutputHeight">The image output height</param>        
        /// <param name="destinationfilePath">The final destination of the image</param>  
        /// <param name="boundedBy">The bounding box to be download for the coverage</param>  
        public void DownloadCoverage(string coverage, string format, string crs, string responseCrs, int imageOutputWidth, int imageOutputHeight, string destinationfilePath, WcsBBOX boundedBy)
        {
            // crs, responseCrs and boundedBy are not checked here; a null boundedBy fails while
            // the request is built.
            if (String.IsNullOrEmpty(coverage) || String.IsNullOrEmpty(format) || String.IsNullOrEmpty(destinationfilePath))
            {
                WcsClientErrors.OnError(WcsClientErrors.ErrorCode.InvalidArgument);
            }

            WcsCoverageReader reader = new WcsCoverageReader(Url, _version);
            // Blocks until the whole image is written to destinationfilePath or a
            // WcsClientException is thrown.
            reader.Download(coverage, format, crs, responseCrs, imageOutputWidth, imageOutputHeight, destinationfilePath, boundedBy);

            if (OnProgressEvent != null)
            {
                this.OnProgressEvent.Invoke(ProgressStatus.Terminate);
            }
        }
    }
}
