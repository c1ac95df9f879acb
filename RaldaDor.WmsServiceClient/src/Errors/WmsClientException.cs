using System;

namespace RaldaDor.WmsServiceClient.Errors
{
    /// <summary>
    /// Exception de l'API
    /// </summary>
    public class WmsClientException : Exception
    {
        /// <summary>
        /// Set only by the constructors. The constructor taking just an exception leaves the code
        /// at the enum's zero value and the message empty.
        /// </summary>
        private WmsClientErrors.ErrorCode _errorCode;
        private string _messageExt;
        private ApiError _apiError;

        /// <summary>
        /// Code de l'erreur
        /// </summary>
        public WmsClientErrors.ErrorCode ErrorCode { get { return _errorCode; } }

        /// <summary>
        /// Message d'erreur supplémentaire
        /// </summary>
        public string MessageExt { get { return _messageExt; } }

        /// <summary>
        /// Erreur de l'API WMS
        /// </summary>
        public ApiError ApiError { get { return _apiError; } }

        /// <summary>
        /// Flag indiquant si l'exception est une erreur d'API
        /// </summary>
        public bool IsApiError { get { return _apiError != null; } }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="errorCode">Code de l'erreur</param>
        public WmsClientException(WmsClientErrors.ErrorCode errorCode)
            : base(WmsClientErrors.GetMessage(errorCode))
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="exception">Exception interceptée</param>
        public WmsClientException(Exception exception)
            : base("", exception)
        {
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="errorCode">Code de l'erreur</param>
        /// <param name="exception">Exception interceptée</param>
        public WmsClientException(WmsClientErrors.ErrorCode errorCode, Exception exception)
            : base(WmsClientErrors.GetMessage(errorCode), exception)
        {
            // Message still comes from the error code, not from the wrapped exception, which stays
            // reachable through InnerException.
            _errorCode = errorCode;
        }

        /// <summary>
        /// Constructeur avec message d'erreur supplémentaire
        /// </summary>
        /// <param name="errorCode">Code de l'erreur</param>
        /// <param name="messageExt">Message d'erreur supplémentaire</param>
        public WmsClientException(WmsClientErrors.ErrorCode errorCode, string messageExt)
            : base(WmsClientErrors.GetMessage(errorCode))
        {
            _errorCode = errorCode;
            // MessageExt is not added to Message, which carries only the code's text.
            _messageExt = messageExt;
        }

        /// <summary>
        /// constructeur avec message d'erreur pour erreur d'API
        /// </summary>
        /// <param name="errorCode">Code de l'erreur</param>
        /// <param name="apiError">Erreur de l'API</param>
        public WmsClientException(WmsClientErrors.ErrorCode errorCode, ApiError apiError)
            : base(WmsClientErrors.GetMessage(errorCode))
        {
            _errorCode = errorCode;
            // A null apiError leaves IsApiError false, so it is true only when this constructor
            // receives an actual error.
            _apiError = apiError;
        }

    }
}
