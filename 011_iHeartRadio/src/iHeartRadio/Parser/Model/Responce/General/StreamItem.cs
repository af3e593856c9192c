/*
 * One streamable item: its content type, its content, the stream address and a report payload
 * string.
 */
namespace iHeartRadio.Parser.Model.Responce.General
{
    public class StreamItem
    {
        public string contentType { get; set; }
        public Content content { get; set; }
        public string streamUrl { get; set; }
        public string reportPayload { get; set; }
    }
}
