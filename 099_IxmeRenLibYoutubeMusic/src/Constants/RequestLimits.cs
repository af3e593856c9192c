/*
 * Exposes one public integer constant, a 5,000 cap named for playlist tracks.
 */
namespace IxmeRen.Lib.YoutubeMusic.Constants;

public class RequestLimits
{
    public const int PlaylistTrackLimit = 5_000;
}
