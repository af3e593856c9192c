/*
 * Internal track row of an artist playlist, with the album row's fields except version, and the
 * release date as object.
 */
using iHeartRadio.Parser.Model.General;

namespace iHeartRadio.Parser.Model.Responce.Library
{
    internal class ArtistPlaylistResponceDTO
    {
        public int albumId { get; set; }
        public string albumTitle { get; set; }
        public int trackId { get; set; }
        public string trackTitle { get; set; }
        public string artistName { get; set; }
        public int artistId { get; set; }
        /// <summary>
        /// object, so the value keeps whatever form the deserializer gives it.
        /// </summary>
        public object albumReleaseDate { get; set; }
        public int trackNumber { get; set; }
        public int duration { get; set; }
        public Rights rights { get; set; }
        public bool explicitLyrics { get; set; }
        public int volume { get; set; }
        public string trackArtistName { get; set; }
    }
}
