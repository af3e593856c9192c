using System.Collections.ObjectModel;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The track details window: the cover, the title, and the lines of details in three groups (the track's
/// artist, album and duration; its other tags; the album it was opened in). A detail the track lacks has no line.
/// </summary>
public class TrackDetailsViewModel : CommandDialogViewModelBase
{
    public TrackDetailsViewModel(IxmeRenTrack track, IxmeRenAlbum album = null)
    {
        Track = track;
        Add(MainDetails, "Artist", track.Artist);
        Add(MainDetails, "Album", track.Album);
        Add(MainDetails, "Duration", track.Duration);
        Add(ExtraDetails, "Genre", track.Genre);
        Add(ExtraDetails, "Year", track.Year);
        Add(ExtraDetails, "ISRC", track.ISRC);
        Add(ExtraDetails, "Composer", track.Composer);
        Add(ExtraDetails, "Explicit", track.IsExplicit ? "Yes" : null);
        Add(ExtraDetails, "Plays", track.Plays > 0 ? track.Plays.ToString() : null);
        Add(ExtraDetails, "Link", track.Url);
        if (album != null)
        {
            Add(AlbumDetails, "Album", album.Title);
            Add(AlbumDetails, "Album artist", album.Artist);
            Add(AlbumDetails, "Released", album.Year);
            Add(AlbumDetails, "Tracks", album.AllTracks.Count > 0 ? album.AllTracks.Count.ToString() : null);
        }
    }

    public IxmeRenTrack Track { get; }

    public string Title => Track.Title;

    public string ImageUrl => Track.ImageUrl;

    public ObservableCollection<string> MainDetails { get; } = new();

    public ObservableCollection<string> ExtraDetails { get; } = new();

    public ObservableCollection<string> AlbumDetails { get; } = new();

    private static void Add(ObservableCollection<string> lines, string name, string value)
    {
        if (!string.IsNullOrWhiteSpace(value))
        {
            lines.Add($"{name}: {value}");
        }
    }
}
