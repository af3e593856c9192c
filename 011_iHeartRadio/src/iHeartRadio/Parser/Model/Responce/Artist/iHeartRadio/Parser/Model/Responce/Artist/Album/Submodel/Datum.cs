using System.Collections.Generic;

namespace iHeartRadio.Parser.Model.Responce.Artist.iHeartRadio.Parser.Model.Responce.Artist.Album.Submodel
{
    public class Datum
    {
        public int albumId { get; set; }
        public string artistName { get; set; }
        public int artistId { get; set; }
        public string title { get; set; }
        /// <summary>
        /// releaseDate is object, so callers must check its runtime type before reading it as a
        /// date.
        /// </summary>
        public object releaseDate { get; set; }
        public string image { get; set; }
        /// <summary>
        /// This Track is the submodel Track of this namespace, and its album position is in
        /// albumInfo.
        /// </summary>
        public List<Track> tracks { get; set; }
        public string copyright { get; set; }
        public string publisher { get; set; }
        public bool explicitLyrics { get; set; }
        public bool displayable { get; set; }
        public int totalSongs { get; set; }
    }
}
