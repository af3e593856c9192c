/*
 * Collects the YouTube Music domain, an API base URL derived from it, several browse identifiers
 * and an upload endpoint address.
 */
namespace IxmeRen.Lib.YoutubeMusic.Constants;

internal class TextConstants
{
    public const string Domain = "https://music.youtube.com";
    /// <summary>
    /// Set once during type initialization from Domain, so it always shares that host and always
    /// ends with a trailing slash.
    /// </summary>
    public static readonly string BaseUrl = $"{Domain}/youtubei/v1/";

    public const string LikedPlaylistsId = "FEmusic_liked_playlists";
    public const string MixesBrowseId = "FEmusic_mixed_for_you";
    public const string HomeBrowseId = "FEmusic_home";
    public const string PodcastsBrowseId = "FEmusic_library_non_music_audio_list";
    public const string UploadMusicUrl = "https://upload.youtube.com/upload/usermusic/http?authuser=0";
}
