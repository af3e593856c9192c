/*
 * Builds the text query used to search for a music item. Playlists and artists use their title
 * alone, and albums append the artist after the title. Tracks join title and artist in the
 * requested order, then have redundant words removed and the result normalized.
 */
using IxmeRen.Shared.SearchEngine.Enums;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System;

namespace IxmeRen.Shared.SearchEngine.Helpers;

public static class SearchCriteriaHelper
{
    public static string GetSearchCriteria(IPlaylist playlist)
    {
        return playlist.Title;
    }

    public static string GetSearchCriteria(IArtist artist)
    {
        return artist.Title;
    }

    public static string GetSearchCriteria(IAlbum album)
    {
        return album.Title + " " + album.Artist;
    }

    public static string GetSearchCriteria(ITrack track, TrackSearchCriteriaFormat format)
    {
        // Any value outside the two defined formats, such as (TrackSearchCriteriaFormat)5, throws
        // instead of yielding a query.
        string searchCriteria = format switch
        {
            TrackSearchCriteriaFormat.TitleArtist => track.Title + " " + track.Artist,
            TrackSearchCriteriaFormat.ArtistTitle => track.Artist + " " + track.Title,
            _ => throw new ArgumentOutOfRangeException(nameof(format), format, "No such format"),
        };

        return StringNormalization.Normalize(SearchHelper.RemoveRedundantWords(searchCriteria));
    }
}
