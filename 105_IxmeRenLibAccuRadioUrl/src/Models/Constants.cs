/*
 * Fixed settings: the track cap and the no-progress limit that end polling, the service base URL,
 * and the image URL prefixes.
 */
namespace IxmeRen.Lib.AccuRadioUrl.Models;

public static class Constants
{
    public const int MaxTracksCount = 500;
    public const int NoMoreTracksAddedInARowCount = 5;
    public const string BaseUrl = "https://www.accuradio.com/";
    public const string StaticTracksImageBaseUrl = "https://www.accuradio.com/static/images/covers300/";
    public const string StaticPlaylistImageBaseUrl = "https://images.accuradio.com/tiles/default/";
}
