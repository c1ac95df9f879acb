namespace RaldaDor.WmsServiceClient.Errors
{
    /// <summary>
    /// This class represents a Wms service api error and it usually comes in the response content of the request.
    /// This class is not thread safe.
    /// </summary>
    public class ApiError
    {
        /// <summary>
        /// Gets or sets a Wms error code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets a Wms error message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Initializes a new instance of the ApiError class.
        /// </summary>
        public ApiError()
        {            
        }
    }
}
