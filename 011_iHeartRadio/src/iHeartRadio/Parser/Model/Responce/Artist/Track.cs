/*
 * Track entry in artist information, with both a name and a title, a numeric trackId, an image,
 * rights and an explicit flag.
 */
namespace iHeartRadio.Parser.Model.Responce.Artist
{
    public class Track
    {
        public string name { get; set; }
        public int trackId { get; set; }
        public string title { get; set; }
        public string image { get; set; }
        public PlaybackRights playbackRights { get; set; }
        public bool explicitLyrics { get; set; }
    }
}
