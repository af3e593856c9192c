/*
 * Short album entry in artist information; releaseDate is object, so its runtime type depends on
 * what was deserialized.
 */
namespace iHeartRadio.Parser.Model.Responce.Artist
{
    public class Album
    {
        public string image { get; set; }
        public int albumId { get; set; }
        public string title { get; set; }
        public object releaseDate { get; set; }
        public int totalSongs { get; set; }
        public bool explicitLyrics { get; set; }
    }
}
