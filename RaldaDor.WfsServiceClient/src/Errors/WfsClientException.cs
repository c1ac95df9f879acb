/*
 * Exception type for the WFS client that carries an error code, whose text becomes the exception
 * message via WfsClientErrors.GetMessage, plus at most one optional payload: an inner exception,
 * an extra message string or an ApiError. Each constructor fills only its own payload, so callers
 * should check IsApiError before reading ApiError.
 */
using System;

namespace RaldaDor.WfsServiceClient.Errors
{
    public class WfsClientException : Exception
    {
        private WfsClientErrors.ErrorCode _errorCode;
        private String _messageExt;
        private ApiError _apiError;

        public WfsClientErrors.ErrorCode ErrorCode { get => _errorCode; }
        public String MessageExt { get => _messageExt; }
        public ApiError ApiError { get => _apiError; }
        /// <summary>
        /// True only for instances built with the ApiError constructor and given a non-null
        /// ApiError.
        /// </summary>
        public bool IsApiError { get => _apiError != null;}

        public WfsClientException(WfsClientErrors.ErrorCode errorCode) : base(WfsClientErrors.GetMessage(errorCode))
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Message is empty here and ErrorCode keeps the enum's default value, so the cause lives
        /// only in InnerException.
        /// </summary>
        public WfsClientException(Exception exception) : base("", exception)
        {
        }

        public WfsClientException(WfsClientErrors.ErrorCode errorCode, Exception exception) : base(WfsClientErrors.GetMessage(errorCode), exception)
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// The extra text is kept apart from Message rather than appended to it.
        /// </summary>
        public WfsClientException(WfsClientErrors.ErrorCode errorCode, String messageExt) : base(WfsClientErrors.GetMessage(errorCode))
        {
            _errorCode = errorCode;
            _messageExt = messageExt;
        }

        public WfsClientException(WfsClientErrors.ErrorCode errorCode, ApiError apiError):base(WfsClientErrors.GetMessage(errorCode))
        {
            _errorCode = errorCode;
            _apiError = apiError;
        }
    }
}
