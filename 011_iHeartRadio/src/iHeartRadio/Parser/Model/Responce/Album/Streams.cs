/*
 * Holds four stream address strings: two kinds, each with a secure_ variant, and any of them may
 * be null.
 */
namespace iHeartRadio.Parser.Model.Responce.Album
{
    public class Streams
    {
        public string hls_stream { get; set; }
        public string shoutcast_stream { get; set; }
        public string secure_hls_stream { get; set; }
        public string secure_shoutcast_stream { get; set; }
    }
}
