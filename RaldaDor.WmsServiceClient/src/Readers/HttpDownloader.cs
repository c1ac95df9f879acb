using System;
using System.IO;

using RestSharp;

using RaldaDor.WmsServiceClient.Errors;

namespace RaldaDor.WmsServiceClient.Readers
{
    /// <summary>
    /// This class is a base class for downloading files from a Wms service.
    /// Is not thread safe.
    /// </summary>
    public class HttpDownloader : HttpReader
    {
        #region Protected methods

        /// <summary>
        /// Downloads the response of a Wms service request and stores it in the specified file.
        /// </summary>
        /// <param name="client">Specifies a RestClient instance.</param>
        /// <param name="request">Specifies a RestRequest instance.</param>
        /// <param name="filePath">Specifies the destination file path.</param>
        /// <exception cref="RaldaDor.WmsServiceClient.Errors.WmsClientErrors">Is thrown when some internal error has been encountered.</exception>
        protected virtual void DownloadToFile(RestClient client, RestRequest request, string filePath)
        {
            // Creating the file before the request means that a failed request leaves a partial or
            // empty file behind.
            try
            {
                // Create a file steam to write raw data to the destination file            
                using (var stream = File.Create(filePath))
                {
                    // Writte raw data into a file
                    request.ResponseWriter = (responseStream) => responseStream.CopyTo(stream);
                    // Check status code
                    CheckResponseError(client.Execute(request));
                }
            }
            catch (Exception exception)
            {
                // Every failure, including a WmsClientException from the status check, is wrapped
                // again as DownloadError.
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.DownloadError, exception);
            }
        }
        #endregion
    }
}
