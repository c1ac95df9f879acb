/*
 * Fetches WFS GetFeature results over HTTP, either as response text (Read) or streamed into a
 * temporary file whose path is returned (Download). Both store the type name in _typeName just
 * before ConfigureFeatureRequest builds the query, so overlapping calls on one instance could see
 * each other's type name. Extra key-value parameters are appended after the fixed SERVICE,
 * VERSION, REQUEST and typeName ones, and a filter with operators is serialized to XML as FILTER.
 * Failures are reported through WfsClientErrors as ResponseError, DownloadError or
 * DownlodTempFileCreationError.
 */
using RaldaDor.WfsServiceClient.Errors;
using RaldaDor.WfsServiceClient.WfsEntities;
using RaldaDor.WfsServiceClient.XmlBuilders;
using RestSharp;
using System;
using System.IO;
using System.Threading;
using RestSharp.Deserializers;
using RestSharp.Authenticators;
using RestSharp.Serializers;

namespace RaldaDor.WfsServiceClient.Readers
{
    public class WfsFeatureReader : HttpReader
    {
        private string _url;
        private string _version;
        /// <summary>
        /// Set by Read and Download right before ConfigureFeatureRequest reads it; it has no value
        /// until one of them runs.
        /// </summary>
        private string _typeName;

        public WfsFeatureReader(string url, string version)
        {
            if (string.IsNullOrEmpty(url) || 
                string.IsNullOrEmpty(version) )
            {
                // A null or empty url or version is reported as InvalidArgument before the fields
                // are set.
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.InvalidArgument);
            }
            _url = url;
            _version = version;
        }

        private RestRequest ConfigureFeatureRequest(WfsFeatureParameters parameters, WfsFilter filter)
        {
            var request = new RestRequest();
            request.AddParameter("SERVICE", "WFS");
            request.AddParameter("VERSION", _version);
            request.AddParameter("REQUEST", "GetFeature");
            request.AddParameter("typeName", _typeName);

            // A null parameters object adds nothing beyond the fixed query; Read always passes
            // null here.
            if (parameters != null)
            {
                foreach (var parameter in parameters.Parameters)
                {
                    request.AddParameter(parameter.Key,parameter.Value);
                }
            }

            // A filter with zero operators counts as no filter, so no empty ogc:Filter element is
            // sent.
            if (filter != null && filter.FilterOperators.Count > 0)
            {
                var builder = new WfsFilterRequestBuilder();
                request.AddParameter("FILTER", builder.Build(filter));
            }
            return request;
        }

        private string GetTempFile()
        {
            try
            {
                // GetTempFileName creates a new zero-byte file and returns its path.
                return Path.GetTempFileName();
            }
            catch (Exception e)
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.DownlodTempFileCreationError,e);
            }
            // Reached only if OnError returns after the failure; the empty path then flows on to
            // DownloadToFile.
            return string.Empty;
        }

        private void DownloadToFile(RestClient client, RestRequest request, string filePath)
        {
            try
            {
                using (Stream stream = File.OpenWrite(filePath))
                {
                    // The response body is copied straight into the file stream rather than held
                    // in the response's Content.
                    request.ResponseWriter = responseStream => responseStream.CopyTo(stream);
                    var response =client.Execute(request);
                    // The status check runs inside the try, so if it raises, the catch below also
                    // removes the partly written file.
                    CheckResponseError(response);
                }   
            }
            catch (Exception e)
            {
                // Deleting the file on failure keeps a half-written download from being handed
                // back as a result.
                File.Delete(filePath);
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.DownloadError, e);
            }
        
        }

        public string Read(string typeName, WfsFilter filter =null)//this metod directly call WFS server wfs:GetFeature metod ,similar to Download, but this return the readed document instance instend download to file.
        {
            _typeName = typeName;
            var client = new RestClient(_url) { Timeout = _timeout };
            var request = ConfigureFeatureRequest(null, filter);
            IRestResponse response = null;
            try
            {
                response = client.ExecuteAsync(request, CancellationToken.None).Result;
            }
            catch (Exception e)
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.ResponseError, e);
            }
            CheckResponseError(response);
            return response.Content;
        }

        /// <summary>
        /// The overloads forward to the three-argument form, passing null for whatever is not
        /// supplied.
        /// </summary>
        public string Download(string typeName) //called a the wfs GetResource method in server, given a method wwith only required parameters(last is default for other).On error the method throws a exceptions.
        {
            return Download(typeName, null, null);
        }

        public string Download(string typeName, WfsFilter filter)
        {
            return Download(typeName, null, filter);
        }

        public string Download(string typeName, WfsFeatureParameters parameter)
        {
            return Download(typeName, parameter, null);
        }

        public string Download(string typeName, WfsFeatureParameters parameters, WfsFilter filter) //called a the wfs GetResource method in server, given a method wwith only required parameters(last is default for other).On error the method throws a exceptions.
        {
            _typeName = typeName;
            var client =  new RestClient(_url) {Timeout = _timeout};
            var request = ConfigureFeatureRequest(parameters, filter);
            // The returned path belongs to the caller, which must delete the file;
            // WfsClient.GetFeature does so in a finally block.
            var tempFile = GetTempFile();
            DownloadToFile(client, request, tempFile);
            return tempFile;
        }
    }
}
