/*
 * One track row of an album playlist: album and track ids and titles, artist, release date,
 * position, length, rights, volume and version.
 */
using iHeartRadio.Parser.Model.General;

namespace iHeartRadio.Parser.Model.Responce.Library
{
    public class AlbumPlaylistResponceDTO
    {
        public int albumId { get; set; }
        public string albumTitle { get; set; }
        public int trackId { get; set; }
        public string trackTitle { get; set; }
        public string artistName { get; set; }
        public int artistId { get; set; }
        /// <summary>
        /// albumReleaseDate is a long here, while the artist and short track rows keep it as
        /// object.
        /// </summary>
        public long albumReleaseDate { get; set; }
        public int trackNumber { get; set; }
        public int duration { get; set; }
        /// <summary>
        /// Uses the shared Rights type of Model.General.
        /// </summary>
        public Rights rights { get; set; }
        public bool explicitLyrics { get; set; }
        public int volume { get; set; }
        public string trackArtistName { get; set; }
        public string version { get; set; }
    }
}
