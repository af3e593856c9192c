/*
 * Chooses whether SearchCriteriaHelper puts the track title or the artist first.
 */
namespace IxmeRen.Shared.SearchEngine.Enums;

public enum TrackSearchCriteriaFormat
{
    TitleArtist = 0,

    ArtistTitle = 1,
}
