/*
 * Exception for the WCS client that carries an error code; the code's text from
 * WcsClientErrors.GetMessage becomes the exception message. Depending on the constructor used, it
 * can also hold an extra message string, an ApiError or an inner exception. Fields a constructor
 * does not set keep their defaults.
 */
using System;

namespace RaldaDor.WcsServiceClient.Errors
{
    public class WcsClientException : Exception
    {
        private WcsClientErrors.ErrorCode _errorCode;
        private string _messageExt;
        private ApiError _apiError;

        public WcsClientErrors.ErrorCode ErrorCode
        {
            get { return _errorCode; }
        }

        public string MessageExt
        {
            get { return _messageExt; }
        }

        public ApiError ApiError
        {
            get { return _apiError; }
        }

        public bool IsApiError
        {
            // True only when the ApiError constructor was given a non-null value, since no other
            // member assigns _apiError.
            get { return _apiError != null; }
        }

        public WcsClientException(WcsClientErrors.ErrorCode errorCode) : base (WcsClientErrors.GetMessage(errorCode))
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Only wraps the inner exception: the message is empty and ErrorCode keeps the enum's
        /// default value.
        /// </summary>
        public WcsClientException(Exception exception) : base("", exception)
        {
        }

        public WcsClientException(WcsClientErrors.ErrorCode errorCode, Exception exception) : base(WcsClientErrors.GetMessage(errorCode), exception)
        {
            _errorCode = errorCode;
        }
     
        public WcsClientException(WcsClientErrors.ErrorCode errorCode, string messageExt) : base(WcsClientErrors.GetMessage(errorCode))
        {
            _errorCode = errorCode;
            _messageExt = messageExt;
        }

        public WcsClientException(WcsClientErrors.ErrorCode errorCode, ApiError apiError) : base(WcsClientErrors.GetMessage(errorCode))
        {
            _errorCode = errorCode;
            _apiError = apiError;
        }
    }
}
