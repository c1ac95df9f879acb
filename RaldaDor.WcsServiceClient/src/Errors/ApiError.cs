/*
 * A plain code and message pair that WcsClientErrors.OnError can wrap in an exception.
 */
namespace RaldaDor.WcsServiceClient.Errors
{
    public class ApiError
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }
}
