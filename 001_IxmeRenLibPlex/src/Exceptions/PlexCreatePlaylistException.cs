/*
 * Wraps a failure while creating a playlist and keeps the server as JSON, the playlist name and
 * the track count in properties marked SentryEventAdditionalInfo.
 */
using IxmeRen.Lib.Plex.Models.ResourceModels;
using IxmeRen.Shared.Json;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Plex.Exceptions;

public class PlexCreatePlaylistException : Exception
{
    [SentryEventAdditionalInfo]
    public string Server { get; }
    
    [SentryEventAdditionalInfo]
    public int NumberOfTracks { get; }

    [SentryEventAdditionalInfo]
    public string PlaylistName { get; }

    public PlexCreatePlaylistException(Resources server, string playlistName, int numberOfTracks, Exception innerException)
        : base(null, innerException)
    {
        Server = JsonSerializer.Serialize(server);
        PlaylistName = playlistName;
        NumberOfTracks = numberOfTracks;
    }
}
