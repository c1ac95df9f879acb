/*
 * A settable pair holding an error code and its message text.
 */
namespace RaldaDor.WfsServiceClient.Errors
{
    public class ApiError
    {
        public string Code { get; set; }

        public string Message { get; set; }

        public ApiError()
        {

        }
    }
}
