/*
 * Base for the WFS readers, giving each a shared timeout of 3 * 60 * 1000 = 180000 ms (three
 * minutes) and one check that reports a null response or a non-OK status as ResponseError.
 */
using RaldaDor.WfsServiceClient.Errors;

using RestSharp;
using System.Net;
namespace RaldaDor.WfsServiceClient.Readers
{
    public class HttpReader
    {
        /// <summary>
        /// in miliseconds
        /// </summary>
        protected const int _timeout = 3 * 60 * 1000;

        protected virtual void CheckResponseError(IRestResponse response)
        {
            //revisa que no surgiera ningún error
            if (response == null)
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.ResponseError);
            }
            // Only 200 counts as success; a 204 or a redirect is also reported, with the server's
            // status text.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                WfsClientErrors.OnError(WfsClientErrors.ErrorCode.ResponseError,
                    response.StatusDescription);
            }
        }
    }
}
