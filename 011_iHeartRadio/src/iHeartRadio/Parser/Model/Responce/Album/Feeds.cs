/*
 * Holds a feed string and a tracking switch kept as text.
 */
namespace iHeartRadio.Parser.Model.Responce.Album
{
    public class Feeds
    {
        public string feed { get; set; }
        public string enableTritonTracking { get; set; }
    }
}
