/*
 * Sends a WCS GetCoverage request and streams the returned body straight into a file. Download
 * creates the client with the shared timeout, ConfigureGetCoverageRequest turns the arguments into
 * ten query parameters, and DownloadToFile runs the request synchronously while it writes to the
 * destination path.
 */
using RaldaDor.WcsServiceClient.Definitions;
using RaldaDor.WcsServiceClient.WcsEntities;
using RaldaDor.WcsServiceClient.Errors;
using RestSharp;
using System;
using System.IO;
using RaldaDor.WcsServiceClient.Builders;

namespace RaldaDor.WcsServiceClient.Readers
{
    public class WcsCoverageReader : HttpReader
    {
        private string _url;

        private string _version;

        public WcsCoverageReader(string url, string version)
        {
            if (String.IsNullOrEmpty(url) || String.IsNullOrEmpty(version))
            {
                WcsClientErrors.OnError(WcsClientErrors.ErrorCode.InvalidArgument);
            }

            _url = url;
            _version = version;
        }

        private RestRequest ConfigureGetCoverageRequest(string coverage, string format, string crs, string responseCrs, int imageOutputWidth, int imageOutputHeight, WcsBBOX boundedBy)
        {
            RestRequest request = new RestRequest(Method.GET);
            
            request.AddParameter(WcsKVP.ServiceKey, WcsKVP.ServiceValue);
            request.AddParameter(WcsKVP.VersionKey, _version);
            request.AddParameter(WcsKVP.RequestKey, WcsKVP.RequestGetCoverageValue);
            request.AddParameter(WcsKVP.CoverageKey, coverage);
            request.AddParameter(WcsKVP.FormatKey, format);
            // Width and height go out as plain integer text, for example 512 and 256.
            request.AddParameter(WcsKVP.WidthKey, imageOutputWidth.ToString());
            request.AddParameter(WcsKVP.HeightKey, imageOutputHeight.ToString());
            request.AddParameter(WcsKVP.CrsKey, crs);
            request.AddParameter(WcsKVP.ResponseCrsKey, responseCrs);
            // WcsBBOX.ToString gives minX,minY,maxX,maxY in invariant culture. A null boundedBy
            // throws NullReferenceException here, before any request is sent.
            request.AddParameter(WcsKVP.BBOXKey, boundedBy.ToString());
            
            return request;
        }

        private void DownloadToFile(RestClient client, RestRequest request, string filePath)
        {
            try
            {
                // File.Create creates the file or truncates an existing one, and the using block
                // closes it once Execute returns or throws.
                using (Stream stream = File.Create(filePath))
                {
                    // The writer copies the response stream into the file as it arrives, so the
                    // body is written to disk instead of being kept in response.Content.
                    request.ResponseWriter = (responseStream) => responseStream.CopyTo(stream);
                    var response = client.Execute(request);
                    CheckResponseError(response);
                }
            }
            catch (Exception e)
            {
                // Any failure is rethrown as DownloadError with the original exception, including
                // the ResponseError that CheckResponseError raises inside the try.
                WcsClientErrors.OnError(WcsClientErrors.ErrorCode.DownloadError, e);
            }
        }

        public void Download(string coverage, string format, string crs, string responseCrs, int imageOutputWidth, int imageOutputHeight, string destinationfilePath, WcsBBOX boundedBy)
        {
            var client = new RestClient(_url);
            client.Timeout = _timeout;

            RestRequest request = ConfigureGetCoverageRequest(coverage, format, crs, responseCrs, imageOutputWidth, imageOutputHeight, boundedBy);

            DownloadToFile(client, request, destinationfilePath);
        }
    }
}
