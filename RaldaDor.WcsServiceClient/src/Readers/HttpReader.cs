using RaldaDor.WcsServiceClient.Errors;
using RestSharp;
using System.Net;

namespace RaldaDor.WcsServiceClient.Readers
{
    /// <summary>
    /// Base class for readers that query the WCS service over HTTP.
    /// </summary>
    public class HttpReader
    {
        /// <summary>
        /// Waiting answer
        /// </summary>
        protected const int _timeout = 180000;

        public HttpReader()
        {
        }

        /// <summary>
        /// OnError throws, so the status check is never reached with a null response; any status
        /// other than 200 fails, with its description as the message.
        /// </summary>
        protected virtual void CheckResponseError(IRestResponse response)
        {
            if (response == null)
                WcsClientErrors.OnError(WcsClientErrors.ErrorCode.ResponseError);

            if (response.StatusCode != HttpStatusCode.OK)
                WcsClientErrors.OnError(WcsClientErrors.ErrorCode.ResponseError, response.StatusDescription);
        }
    }
}
