/*
 * Sends a WCS GetCapabilities request over HTTP GET and returns the raw response body. The
 * constructor stores the endpoint and version, ConfigureCapabilitiesRequest builds the three query
 * parameters, and Read runs the request synchronously and checks the status before it returns the
 * content.
 */
using RaldaDor.WcsServiceClient.Definitions;
using RaldaDor.WcsServiceClient.Errors;
using RestSharp;
using System;
using System.Threading;

namespace RaldaDor.WcsServiceClient.Readers
{
    public class WcsCapabilitiesReader : HttpReader
    {
        private string _url;

        private string _version;

        public WcsCapabilitiesReader(string url, string version)
        {
            // Both values are required; an empty one throws InvalidArgument before any field is
            // set.
            if (String.IsNullOrEmpty(url) || String.IsNullOrEmpty(version))
            {
                WcsClientErrors.OnError(WcsClientErrors.ErrorCode.InvalidArgument);
            }

            _url = url;
            _version = version;
        }

        private RestRequest ConfigureCapabilitiesRequest()
        {
            RestRequest request = new RestRequest(Method.GET);

            request.AddParameter(WcsKVP.ServiceKey, WcsKVP.ServiceValue);
            request.AddParameter(WcsKVP.VersionKey, _version);
            request.AddParameter(WcsKVP.RequestKey, WcsKVP.RequestGetCapabilitiesValue);

            return request;
        }

        public string Read()
        {
            var client = new RestClient(_url);
            client.Timeout = _timeout;

            RestRequest request = ConfigureCapabilitiesRequest();

            IRestResponse response = null;
            try
            {
                // Blocks on the task; any exception from the call is rethrown as ResponseError, so
                // response is used below only when the call completed.
                response = client.ExecuteAsync(request, new CancellationToken()).Result;
            }
            catch (Exception e)
            {
                WcsClientErrors.OnError(WcsClientErrors.ErrorCode.ResponseError, e);
            }

            CheckResponseError(response);

            return response.Content;
        }
    }
}
