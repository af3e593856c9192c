/*
 * Playlist exception that can also carry the playlist title and description, both tagged for
 * Sentry additional info.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.YoutubeMusic.Exceptions;

public class YouTubePlaylistException : Exception
{
    [SentryEventAdditionalInfo] public string? PlaylistTitle { get; set; }

    [SentryEventAdditionalInfo] public string? PlaylistDescription { get; set; }

    /// <summary>
    /// Leaves both title and description null; only the three-argument constructor fills them.
    /// </summary>
    public YouTubePlaylistException(string message) : base(message)
    {
    }

    public YouTubePlaylistException(string message, string title, string description) : base(message)
    {
        PlaylistTitle = title;
        PlaylistDescription = description;
    }
}
