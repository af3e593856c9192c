/*
 * Album details as received: numeric ids, titles, a release date held as a long, and the album's
 * tracks.
 */
using System.Collections.Generic;
using Submodel = global::iHeartRadio.Parser.Model.Responce.Album.iHeartRadio.Parser.Model.Responce.Album.Submodel;

namespace iHeartRadio.Parser.Model.Responce.Album
{
    public class AlbumResponceDTO
    {
        public int albumId { get; set; }
        public string artistName { get; set; }
        public int artistId { get; set; }
        public string title { get; set; }
        public long releaseDate { get; set; }
        public string image { get; set; }
        public List<Submodel.Track> tracks { get; set; }
        public string copyright { get; set; }
        public string publisher { get; set; }
        public bool explicitLyrics { get; set; }
        public bool displayable { get; set; }
        /// <summary>
        /// totalSongs is its own field and is not derived from the count of tracks.
        /// </summary>
        public int totalSongs { get; set; }
    }
}
