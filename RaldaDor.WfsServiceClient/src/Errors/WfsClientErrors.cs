using System.Collections.Generic;


namespace RaldaDor.WfsServiceClient.Errors
{
    public static class WfsClientErrors
    {
        /// <summary>
        /// Every code needs an entry in _errorMessages, or GetMessage throws KeyNotFoundException.
        /// </summary>
        public enum ErrorCode
        {
            InvalidArgument,
            ResponseError,
            DocumentParsingError,
            BuildFeatureTypesError,
            BuildServiceIdentificationError,
            BuildFilterCapabilitiesError,
            DownlodTempFileCreationError,
            DownloadError,
            TempFileNotFoundError,
            WfsApiError
        }

        /// <summary>
        /// Returns the error message associated with the error code
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static string GetMessage(ErrorCode errorCode)
        {
            // Throws KeyNotFoundException for a code with no entry in the table.
            return _errorMessages[errorCode];
        }

        /// <summary>
        /// Throws a Wfs client exception base on the given error code
        /// </summary>
        /// <param name="errorCode">Error code</param>
        public static void OnError(ErrorCode errorCode)
        {
            // Each OnError overload always throws, but it is declared void, so the compiler still
            // expects code paths after the call to return.
            throw new WfsClientException(errorCode, string.Empty);
        }

        /// <summary>
        /// Throws a Wfs client exception base on the given exception and the error code provided
        /// </summary>
        /// <param name="errorCode">Error code</param>
        /// <param name="exception">Exception object information</param>
        public static void OnError(ErrorCode errorCode, System.Exception exception)
        {
            // The original exception is handed to WfsClientException along with the code.
            throw new WfsClientException(errorCode, exception);
        }

        /// <summary>
        /// Throws a Wfs client exception base on the given extension message and the error code provided
        /// </summary>
        /// <param name="errorCode">Error code</param>
        /// <param name="messageExt">Message extension</param>
        public static void OnError(ErrorCode errorCode, string messageExt)
        {
            // The extension text is passed to WfsClientException with the code, like the empty one
            // above.
            throw new WfsClientException(errorCode, messageExt);
        }

        /// <summary>
        /// Throws a Wfs client exception base on the given api error entity and the error code provided
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="apiError"></param>
        public static void OnError(ErrorCode errorCode, ApiError apiError)
        {
            // The service-reported error is handed over whole to WfsClientException.
            throw new WfsClientException(errorCode, apiError);
        }

        /// <summary>
        /// The message table is keyed by ErrorCode; keep it in step with the enum when adding
        /// codes.
        /// </summary>
        private static Dictionary<ErrorCode, string> _errorMessages = new Dictionary<ErrorCode, string>()
        {
            { ErrorCode.InvalidArgument, "Invalid Argument" },
            { ErrorCode.ResponseError, "Web service response error" },
            { ErrorCode.DocumentParsingError, "Document Parsing Error" } ,
            { ErrorCode.BuildFeatureTypesError, "Build Feature Types Error" },
            { ErrorCode.BuildServiceIdentificationError, "Build Service Identification Error" },
            { ErrorCode.BuildFilterCapabilitiesError, "Build Filter Capabilities Error" },
            { ErrorCode.DownlodTempFileCreationError, "Downlod Temp File Creation Error" },
            { ErrorCode.DownloadError,"Download Error" },
            { ErrorCode.TempFileNotFoundError, "Temp File Not Found" },
            { ErrorCode.WfsApiError, "Wfs Service Error"}

        };
    }
}
