/*
 * Sends a WCS DescribeCoverage request for one coverage identifier and returns the raw response
 * body. The URL and version come from the constructor and are reused for every Read call. Each
 * call creates its own RestClient and request, adds four query parameters, blocks on the result
 * and passes it to CheckResponseError.
 */
using RaldaDor.WcsServiceClient.Definitions;
using RaldaDor.WcsServiceClient.Errors;
using RestSharp;
using System;
using System.Threading;

namespace RaldaDor.WcsServiceClient.Readers
{
    public class WcsCoverageDescriptionReader : HttpReader
    {
        private string _url;

        private string _version;

        public WcsCoverageDescriptionReader(string url, string version)
        {
            // Rejects a missing endpoint or version up front with InvalidArgument.
            if (String.IsNullOrEmpty(url) || String.IsNullOrEmpty(version))
            {
                WcsClientErrors.OnError(WcsClientErrors.ErrorCode.InvalidArgument);                
            }

            _url = url;
            _version = version;
        }

        private RestRequest ConfigureDescribeCoverage(string coverage)
        {
            RestRequest request = new RestRequest(Method.GET);

            request.AddParameter(WcsKVP.ServiceKey, WcsKVP.ServiceValue);
            request.AddParameter(WcsKVP.VersionKey, _version);
            request.AddParameter(WcsKVP.RequestKey, WcsKVP.RequestDescribeCoverageValue);
            // The coverage identifier is passed through unchecked here; WcsClient checks it for
            // emptiness before it calls Read.
            request.AddParameter(WcsKVP.CoverageKey, coverage);
            return request;
        }

        public string Read(string coverage)
        {
            var client = new RestClient(_url);
            client.Timeout = _timeout;

            RestRequest request = ConfigureDescribeCoverage(coverage);

            IRestResponse response = null;
            try
            {
                response = client.ExecuteAsync(request, new CancellationToken()).Result;
            }
            catch (Exception e)
            {
                WcsClientErrors.OnError(WcsClientErrors.ErrorCode.ResponseError, e);
            }
            
            // A null response or any status other than 200 OK throws ResponseError, so Content is
            // read only from a successful reply.
            CheckResponseError(response);

            return response.Content;
        }
    }
}
