using RaldaDor.WfsServiceClient.Errors;
using RaldaDor.WfsServiceClient.WfsEntities;
using RestSharp;
using System;
using System.Threading;
namespace RaldaDor.WfsServiceClient.Readers
{
    /// <summary>
    /// provider that pull wfs document from server. It used to get the whole definition of a resource of a wfs server.
    /// </summary>
    public class WfsDescribeFeatureTypeReader : HttpReader
    {
        private string _url;
        private string _version;

        /// <summary>
        /// Unlike the other readers, this one does not check url or version for empty values; an
        /// empty Url surfaces only when the request runs.
        /// </summary>
        public WfsDescribeFeatureTypeReader(string url, string version)
        {
            _url = url;
            _version = version;
        }

        private RestRequest ConfigureDescribeFeatureTypeRequest(string typeName)
        {
            var request = new RestRequest(Method.GET);
            request.AddParameter("SERVICE", "WFS");
            request.AddParameter("VERSION", _version);
            request.AddParameter("REQUEST", "DescribeFeatureType");
            // typeName is passed as given; null or empty leaves it to the server to decide which
            // types to describe.
            request.AddParameter("typeName", typeName);
            return request;
        }

        /// <summary>
        /// Returns the schema document as text, to be turned into WfsDescribeFeatureType by the
        /// builder.
        /// </summary>
        public string Read(string typeName)//call a the wfs DescribeResourcseType metod from server(has Exceptionsshootings)
        {
            var client = new RestClient(_url) { Timeout = _timeout };
            var request = ConfigureDescribeFeatureTypeRequest(typeName);

            IRestResponse response =null;
            try
            {
                // Blocks on the async call; exceptions reach OnError wrapped in an
                // AggregateException.
                response = client.ExecuteAsync(request, CancellationToken.None).Result;
            }
            catch (Exception e) //no requires manejas esxepciones aqui
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.ResponseError, e);
            }
            CheckResponseError(response);
            return response.Content;
        }

    }
}
