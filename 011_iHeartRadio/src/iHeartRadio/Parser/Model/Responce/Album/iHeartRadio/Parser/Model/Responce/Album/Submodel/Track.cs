/*
 * One track in an album response: ids, names, version, publisher, track number and volume, lyrics
 * id, rights and an explicit flag.
 */
namespace iHeartRadio.Parser.Model.Responce.Album.iHeartRadio.Parser.Model.Responce.Album.Submodel
{
    public class Track
    {
        public int id { get; set; }
        public string title { get; set; }
        public int artistId { get; set; }
        public string artistName { get; set; }
        public string version { get; set; }
        public string publisher { get; set; }
        public int trackNumber { get; set; }
        public int volume { get; set; }
        public int lyricsId { get; set; }
        /// <summary>
        /// Uses the PlaybackRights of this nested namespace, not the General or Artist classes with
        /// the same name.
        /// </summary>
        public PlaybackRights playbackRights { get; set; }
        public bool explicitLyrics { get; set; }
    }
}
