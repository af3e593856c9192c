/*
 * Holds string fragments for quota and playlist-creation limit errors.
 */
namespace IxmeRen.Lib.YoutubeMusic.Constants;

public static class ExceptionTextConstants
{
    public const string QuotaLimit = "quota";

    public const string PlaylistCreationLimit = "You are creating too many playlists";
}
