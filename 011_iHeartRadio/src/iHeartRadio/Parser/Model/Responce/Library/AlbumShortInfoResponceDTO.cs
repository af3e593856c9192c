/*
 * Internal short album record: id, artist, title, release date, track count, rights, explicit flag
 * and image.
 */
using iHeartRadio.Parser.Model.General;

namespace iHeartRadio.Parser.Model.Responce.Library
{
    internal class AlbumShortInfoResponceDTO
    {
        public int id { get; set; }
        public int artistId { get; set; }
        public string artistName { get; set; }
        public string title { get; set; }
        /// <summary>
        /// object, so its runtime type must be checked before use.
        /// </summary>
        public object releaseDate { get; set; }
        /// <summary>
        /// A plain int, with no track list here to check it against.
        /// </summary>
        public int count { get; set; }
        public Rights rights { get; set; }
        public bool explicitLyrics { get; set; }
        public string image { get; set; }
    }
}
