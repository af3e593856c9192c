/*
 * Newest album of an artist; releaseDate is a long here, unlike the object in Artist.Album.
 */
namespace iHeartRadio.Parser.Model.Responce.Artist
{
    public class LatestRelease
    {
        public string image { get; set; }
        public int albumId { get; set; }
        public string title { get; set; }
        public long releaseDate { get; set; }
        public int totalSongs { get; set; }
        public bool explicitLyrics { get; set; }
    }
}
