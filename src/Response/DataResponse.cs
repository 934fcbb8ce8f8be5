/*
 * Adds an untyped Result payload, which the tests read as the rows a read returns.
 */
namespace VeldaLor.Response
{
    public class DataResponse : BaseResponse
    {
        public object Result { get; set; }
    }
}
