using System.Net;

using RestSharp;

using RaldaDor.WmsServiceClient.Errors;

namespace RaldaDor.WmsServiceClient.Readers
{
    /// <summary>
    /// This class is a base class for reading data from a Wms server.
    /// This class is not thread safe.
    /// </summary>
    public class HttpReader
    {
        #region Variables
        /// <summary>
        /// Time out for Wms operations
        /// </summary>
        protected const int _timeout = 180000;//3 mins
        #endregion

        /// <summary>
        /// Verifies whether some service http error occurred and creates a WmsClientException.
        /// </summary>
        /// <param name="response">Specifies a RestResponse instance.</param>
        /// <exception cref="RaldaDor.WmsServiceClient.Errors.WmsClientErrors">Is thrown when a web service error has been encountered.</exception>
        protected virtual void CheckResponseError(IRestResponse response)
        {
            // Verify whether web client was unable to reach the Wms server
            if (response == null)
            {
                // OnError throws, so the status check below never sees a null response.
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.ResponseError);
            }

            // Verify whether Wms service has failed
            if (response.StatusCode != HttpStatusCode.OK)
            {
                // Any status other than 200, including redirects and 204, counts as a failure.
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.ResponseError, response.StatusDescription);
            }
        }
    }
}
