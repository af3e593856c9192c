using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.Shared.SharedAbstractions.Models;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.Helper.MusicItems;

/// <summary>
/// Turns the shared models that the clients and parsers return (087) into the models that the views list, and
/// the views' tracks back into shared tracks for the writers.
/// </summary>
public static class MusicItemsConverter
{
    public static IxmeRenTrack ToIxmeRenTrack(this ITrack track) => new()
    {
        Id = track.Id ?? string.Empty,
        Title = track.Title ?? string.Empty,
        Description = track.Description ?? string.Empty,
        Url = track.Url ?? string.Empty,
        ImageUrl = track.ImageLink ?? string.Empty,
        Artist = track.Artist ?? string.Empty,
        ArtistId = track.ArtistId ?? string.Empty,
        Album = track.Album ?? string.Empty,
        AlbumId = track.AlbumId ?? string.Empty,
        Duration = track.Duration ?? string.Empty,
        Genre = track.Genre ?? string.Empty,
        Year = track.Year ?? string.Empty,
        ISRC = track.ISRC ?? string.Empty,
        Composer = track.Composer ?? string.Empty,
        IsExplicit = track.IsExplicit
    };

    /// <summary>
    /// A playlist of the given tracks (a file or page that holds tracks but no playlist of its own).
    /// </summary>
    public static IxmeRenPlayList ToIxmeRenPlaylist(this IEnumerable<IxmeRenTrack> tracks, string title) => new()
    {
        Id = title ?? string.Empty,
        Title = title ?? string.Empty,
        AllTracks = new ObservableCollection<IxmeRenTrack>(tracks ?? Enumerable.Empty<IxmeRenTrack>())
    };

    public static Track ToTrack(this IxmeRenTrack track) => new()
    {
        Id = track.Id ?? string.Empty,
        Title = track.Title ?? string.Empty,
        Description = track.Description ?? string.Empty,
        Url = track.Url ?? string.Empty,
        ImageLink = track.ImageUrl ?? string.Empty,
        Artist = track.Artist ?? string.Empty,
        ArtistId = track.ArtistId ?? string.Empty,
        Album = track.Album ?? string.Empty,
        AlbumId = track.AlbumId ?? string.Empty,
        Duration = track.Duration ?? string.Empty,
        Genre = track.Genre ?? string.Empty,
        Year = track.Year ?? string.Empty,
        ISRC = track.ISRC ?? string.Empty,
        Composer = track.Composer ?? string.Empty,
        IsExplicit = track.IsExplicit
    };
}
