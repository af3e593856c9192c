namespace IxmeRen.Lib.FloMusic.Models.ResponseModels
{
    /// <summary>
    /// Common API envelope; the endpoints read only Data and ignore Code, Message and TraceId.
    /// </summary>
    public class Response<T>
    {
        public string? Code { get; set; }
        public string? Message { get; set; }
        public T? Data { get; set; }
        public string? TraceId { get; set; }
    }
}
