using RestSharp;
using System;

using RaldaDor.WmsServiceClient.Errors;

namespace RaldaDor.WmsServiceClient.Readers
{
    /// <summary>
    /// This class is an implementation for reading a GetCapabilities XML from a Wms service.
    /// This class is not thread safe.
    /// </summary>
    public class WmsCapabilitiesReader : HttpReader
    {
        private string _url;
        private string _version;

        /// <summary>
        /// Initializes a new instance of the WmsCapabilitiesReader class.
        /// </summary>
        /// <param name="url">Specifies a Wms service url.</param>
        /// <param name="version">Specifies a Wms service version.</param>
        public WmsCapabilitiesReader(string url, string version)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(version))
            {
                // This throws, so an invalid reader is never built.
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.InvalidArgument);
            }

            _url = url;
            _version = version;
        }

        /// <summary>
        /// Creates a get capabilities RestRequest.
        /// </summary>
        /// <returns>A RestRequest instances for make a get capabilities request.</returns>
        private RestRequest ConfigureCapabilitiesRequest()
        {
            var request = new RestRequest(Method.GET);
            request.AddParameter("SERVICE", "WMS");
            request.AddParameter("VERSION", _version);
            request.AddParameter("REQUEST", "GetCapabilities");
            return request;
        }

        /// <summary>
        /// Sends a GetCapabilities request to a Wms service and returns capabilities XML string.
        /// </summary>
        /// <returns>A string representing a Wms capabilities.</returns>
        public string Read()
        {
            var client = new RestClient(_url) { Timeout = _timeout };
            var request = ConfigureCapabilitiesRequest();

            IRestResponse response = null;

            try
            {
                // Blocking on .Result wraps failures in an AggregateException, which becomes
                // ResponseError.
                response = client.ExecuteAsync(request).Result;
            }
            catch (Exception exception)
            {
                WmsClientErrors.OnError(WmsClientErrors.ErrorCode.ResponseError, exception);
            }           

            // The status check runs outside the try, so its exception is not wrapped again.
            CheckResponseError(response);

            // The raw XML text is returned unparsed; the builder handles the parsing.
            return response.Content;
        }
    }
}
