/*
 * Holds fixed playlist id values: an id prefix, reserved ids for liked music and saved episodes,
 * and a start offset.
 */
namespace IxmeRen.Lib.YoutubeMusic.Constants
{
    public static class MediaItemConstants
    {
        /// <summary>
        /// Equals the two-character length of PlaylistIdPrefix "PL".
        /// </summary>
        public const int PlaylistIdStartPos = 2;
        public const string PlaylistIdPrefix = "PL";
        public const string LikedMusicPlaylistId = "LM";
        public const string SavedEpisodesPlaylistId = "SE";
        public const string SavedYtMusicPlaylistIdPrefix = "RDCLAK5uy_";
    }
}
