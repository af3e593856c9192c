using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// A track as a transfer's result keeps it in the history and the ignored list: what the source gave, and the id
/// of the track found for it at the destination, if any.
/// </summary>
public class ResultTrack
{
    public string Title { get; set; } = string.Empty;

    public string Artist { get; set; } = string.Empty;

    public string Album { get; set; } = string.Empty;

    public string Duration { get; set; } = string.Empty;

    public string FoundId { get; set; } = string.Empty;

    public static ResultTrack From(IxmeRenTrack track, IxmeRenTrack found = null) => new()
    {
        Title = track.Title ?? string.Empty, Artist = track.Artist ?? string.Empty, Album = track.Album ?? string.Empty,
        Duration = track.Duration ?? string.Empty, FoundId = found?.Id ?? string.Empty
    };

    public IxmeRenTrack ToTrack() => new() { Title = Title, Artist = Artist, Album = Album, Duration = Duration };

    /// <summary>
    /// True for the same title and artist (without case).
    /// </summary>
    public bool IsSame(IxmeRenTrack track) =>
        string.Equals(Title, track.Title, System.StringComparison.OrdinalIgnoreCase) &&
        string.Equals(Artist, track.Artist, System.StringComparison.OrdinalIgnoreCase);
}
