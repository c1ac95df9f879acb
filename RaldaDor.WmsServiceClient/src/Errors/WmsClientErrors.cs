using System;

using System.Collections.Generic;

namespace RaldaDor.WmsServiceClient.Errors
{
    /// <summary>
    /// This class offers errors for the RaldaDor.WmsServiceClient.WmsClient API.
    /// This class is not thread safe.
    /// </summary>
    public class WmsClientErrors
    {
        /// <summary>
        /// Defines an error code for the RaldaDor.WmsServiceClient.WmsClient API.
        /// </summary>
        public enum ErrorCode
        {
            /// <summary>
            /// New codes also need an entry in _errorMessages, or GetMessage throws
            /// KeyNotFoundException.
            /// </summary>
            InvalidArgument,
            ResponseError,
            DocumentParsingError,
            BuildFeatureTypesError,
            BuildServiceIdentificationError,
            BuildFilterCapabilitiesError,
            DownlodTempFileCreationError,
            DownloadError,
            TempFileNotFoundError,
            /// <summary>
            /// This is the last code; it has the matching message "Wms Service Error".
            /// </summary>
            WmsApiError
        }
        /// <summary>
        /// Holds a collection of error messagess for the RaldaDor.WmsServiceClient.WmsClient API.
        /// </summary>
        private static Dictionary<ErrorCode, string> _errorMessages = new Dictionary<ErrorCode, string>(){
            {ErrorCode.InvalidArgument, "Invalid Argument"},
            {ErrorCode.ResponseError, "Web service response error" },
            {ErrorCode.DocumentParsingError, "Document Parsing Error" },
            {ErrorCode.BuildFeatureTypesError, "Build Feature Types Error"},
            {ErrorCode.BuildServiceIdentificationError, "Build Service Identification Error"},
            {ErrorCode.BuildFilterCapabilitiesError, "Build Filter Capabilities Error"},
            {ErrorCode.DownlodTempFileCreationError, "Downlod Temp File Creation Error"},            
            {ErrorCode.DownloadError, "Download Error"},
            {ErrorCode.TempFileNotFoundError, "Temp File Not Found"},
            {ErrorCode.WmsApiError, "Wms Service Error"}
        };

        /// <summary>
        /// Gets an error for the RaldaDor.WmsServiceClient.WmsClient API.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns>Returns a string message</returns>
        public static string GetMessage(ErrorCode errorCode)
        {
            // The lookup is a direct indexer, so an unmapped code throws.
            return _errorMessages[errorCode];
        }

        /// <summary>
        /// Throws an exception in the the RaldaDor.WmsServiceClient.WmsClient API.
        /// </summary>
        /// <param name="errorCode">Specifies an ErrorCode from RaldaDor.WmsServiceClient.Errors.WmsClientErrors.ErrorCode.</param>
        /// <exception cref="WmsClientException">Defines a general exception for the RaldaDor.WmsServiceClient.WmsClient API.</exception>
        public static void OnError(WmsClientErrors.ErrorCode errorCode)
        {
            // All OnError overloads always throw and never return.
            throw new WmsClientException(errorCode, string.Empty);
        }

        /// <summary>
        /// Throws an exception in the the RaldaDor.WmsServiceClient.WmsClient API.
        /// </summary>
        /// <param name="errorCode">Specifies an ErrorCode from RaldaDor.WmsServiceClient.Errors.WmsClientErrors.ErrorCode.</param>
        /// <param name="exception">Specifies an inner exception.</param>
        /// <exception cref="WmsClientException">Defines a general exception for the RaldaDor.WmsServiceClient.WmsClient API.</exception>
        public static void OnError(WmsClientErrors.ErrorCode errorCode, Exception exception)
        {
            // The inner exception is kept for the caller.
            throw new WmsClientException(errorCode, exception);
        }
        
        /// <summary>
        /// Throws an exception in the the RaldaDor.WmsServiceClient.WmsClient API.
        /// </summary>
        /// <param name="errorCode">Specifies an ErrorCode from RaldaDor.WmsServiceClient.Errors.WmsClientErrors.ErrorCode.</param>
        /// <param name="messageExt">Specifies an error message extension.</param>
        /// <exception cref="WmsClientException">Defines a general exception for the RaldaDor.WmsServiceClient.WmsClient API.</exception>
        public static void OnError(WmsClientErrors.ErrorCode errorCode, string messageExt)
        {
            // The extension text goes to the exception unchanged.
            throw new WmsClientException(errorCode, messageExt);
        }

        /// <summary>
        /// Throws an exception in the the RaldaDor.WmsServiceClient.WmsClient API.
        /// </summary>
        /// <param name="errorCode">Specifies an ErrorCode from RaldaDor.WmsServiceClient.Errors.WmsClientErrors.ErrorCode.</param>
        /// <param name="apiError">Specifies a ApiError.</param>
        /// <exception cref="WmsClientException">Defines a general exception for the RaldaDor.WmsServiceClient.WmsClient API.</exception>
        public static void OnError(WmsClientErrors.ErrorCode errorCode, ApiError apiError)
        {
            // The ApiError instance is carried in the exception.
            throw new WmsClientException(errorCode, apiError);
        }
    }
}
