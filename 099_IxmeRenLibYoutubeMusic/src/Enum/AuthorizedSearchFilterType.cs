/*
 * Separates uploaded-track results from ordinary searched-track results for signed-in searches.
 */
namespace IxmeRen.Lib.YoutubeMusic.Enum;

public enum AuthorizedSearchFilterType
{
    UploadedTrack,
    SearchedTrack
}
