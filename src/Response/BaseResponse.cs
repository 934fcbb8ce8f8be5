/*
 * The outcome of a call: a success flag and a message for the client.
 */
namespace VeldaLor.Response
{
    public class BaseResponse
    {
        public bool IsSuccess { get; set; }
        public string ClientMessage { get; set; }
    }
}
