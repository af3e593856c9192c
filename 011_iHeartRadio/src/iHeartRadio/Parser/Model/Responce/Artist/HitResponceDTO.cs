/*
 * One hit entry for an artist: id, name, vote arrays, dates as longs, play count and seed artist.
 */
namespace iHeartRadio.Parser.Model.Responce.Artist
{
    public class HitResponceDTO
    {
        public int duration { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public string variety { get; set; }
        /// <summary>
        /// Votes are object arrays here, unlike the typed lists of the Album Hit.
        /// </summary>
        public object[] thumbsUp { get; set; }
        public object[] thumbsDown { get; set; }
        /// <summary>
        /// These dates are longs here, while the other Hit classes keep them as object.
        /// </summary>
        public long registeredDate { get; set; }
        public long lastModifiedDate { get; set; }
        public string stationType { get; set; }
        public int playCount { get; set; }
        public int seedArtistId { get; set; }
        public string artistName { get; set; }
    }
}
