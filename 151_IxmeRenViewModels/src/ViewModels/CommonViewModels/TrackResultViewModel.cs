/*
 * Holds one track's title, artist and album for a transfer result group, built from plain strings
 * or from a ResultTrack, which also supplies the duration.
 */
namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// One track in a group of the transfer result.
/// </summary>
public class TrackResultViewModel
{
    public TrackResultViewModel(string title, string artist, string album)
    {
        Title = title;
        Artist = artist;
        Album = album;
    }

    public TrackResultViewModel(ResultTrack track) : this(track.Title, track.Artist, track.Album)
    {
        Duration = track.Duration;
    }

    public string Title { get; }

    public string Artist { get; }

    public string Album { get; }

    /// <summary>
    /// Stays empty when built from the three strings, since only the ResultTrack constructor sets
    /// it.
    /// </summary>
    public string Duration { get; } = string.Empty;
}
