/*
 * Maps each error code to a fixed message and turns an error report into a thrown
 * WcsClientException. Every OnError overload throws and never returns, so the readers and the
 * client call it as a guard and rely on it to stop execution. The overloads differ only in the
 * extra detail they pass: nothing, an inner exception, an extra message string or an ApiError.
 */
using System;
using System.Collections.Generic;

namespace RaldaDor.WcsServiceClient.Errors
{
    public class WcsClientErrors
    {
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
            WcsApiError
        }

        /// <summary>
        /// Holds one entry for each of the ten ErrorCode members; a new code needs an entry here,
        /// or GetMessage throws KeyNotFoundException for it.
        /// </summary>
        static Dictionary<ErrorCode, string> _errorMessages = new Dictionary<ErrorCode, string>()
            {
                 { ErrorCode.InvalidArgument, "Invalid Argument" },
                { ErrorCode.ResponseError, "Web service response error" },
                { ErrorCode.DocumentParsingError, "Document Parsing Error" },
                { ErrorCode.BuildFeatureTypesError, "Build Feature Types Error" },
                { ErrorCode.BuildServiceIdentificationError, "Build Service Identification Error" },
                { ErrorCode.BuildFilterCapabilitiesError, "Build Filter Capabilities Error" },
                { ErrorCode.DownlodTempFileCreationError, "Downlod Temp File Creation Error" },
                { ErrorCode.DownloadError, "Download Error" },
                { ErrorCode.TempFileNotFoundError, "Temp File Not Found" },
                { ErrorCode.WcsApiError, "Wcs Service Error" }
            };

        public static string GetMessage(ErrorCode errorCode)
        {
            return _errorMessages[errorCode];
        }

        public static void OnError(ErrorCode errorCode)
        {
            // An empty string stands for no extra detail and goes through the string overload of
            // the exception.
            throw new WcsClientException(errorCode, String.Empty);
        }

        public static void OnError(ErrorCode errorCode, Exception exception)
        {
            throw new WcsClientException(errorCode, exception);
        }

        public static void OnError(ErrorCode errorCode, string messageExt)
        {
            throw new WcsClientException(errorCode, messageExt);
        }

        public static void OnError(ErrorCode errorCode, ApiError apiError)
        {
            throw new WcsClientException(errorCode, apiError);
        }
    }
}
