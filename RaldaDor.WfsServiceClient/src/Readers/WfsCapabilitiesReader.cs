using RaldaDor.WfsServiceClient.Builders;
using RaldaDor.WfsServiceClient.Errors;
using RaldaDor.WfsServiceClient.WfsEntities;
using RestSharp;
using System;
using System.Threading;


namespace RaldaDor.WfsServiceClient.Readers
{
    /// <summary>
    /// provider that pull xml documents through http protocol retriving wfs resources
    /// </summary>
    public class WfsCapabilitiesReader : HttpReader
    {
        private string _url;
        private string _version;

        /// <summary>
        /// Checks both arguments up front, so WfsClient with an empty Url fails here before any
        /// network call.
        /// </summary>
        public WfsCapabilitiesReader(string url, string version)
        {
            if (string.IsNullOrEmpty(url) ||
                string.IsNullOrEmpty(version) )
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.InvalidArgument);
            }
            _url = url;
            _version = version;
        }

        private RestRequest ConfigureCapabilitiesRequest()
        {
            //Creates request with parameters for GetCapabilities Operation.This method don´t construct XML, only puts attributes in the request.
            var request = new RestRequest(Method.GET);
            // Sent as query-string key-value pairs on a GET request; no XML body is built.
            request.AddParameter("SERVICE", "WFS");
            request.AddParameter("VERSION", _version);
            request.AddParameter("REQUEST", "GetCapabilities");
            return request;
        }

        /// <summary>
        /// invoc a GetCapabilities method on a wfs server and return the resulting document in xml format.
        /// This is the main method in the class
        /// In case the invocation fails, the exceptions gets captured and throwns to its collier
        /// </summary>
        public string Read()//call a GetCapabilities metodo from server (has Any Exception)
        {
            // A new RestClient per call, carrying the shared three-minute timeout.
            var client = new RestClient(_url) { Timeout = _timeout };
            var request = ConfigureCapabilitiesRequest();
            IRestResponse response = null;

            //toda respuesta es XML o error
            try
            {
                // Blocks on the async call through .Result, so a transport failure arrives wrapped
                // in an AggregateException and is passed to OnError as such.
                response = client.ExecuteAsync(request, CancellationToken.None).Result;
            }
            catch(Exception e)// no requiere manejar excepción aqui
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.ResponseError, e);
            }

            //revisa que no surgiera ningún error
            CheckResponseError(response);

            // Returns the raw body text; a WFS exception report sent with status 200 passes
            // through here as if it were capabilities XML.
            return response.Content;
        }
    }
}
