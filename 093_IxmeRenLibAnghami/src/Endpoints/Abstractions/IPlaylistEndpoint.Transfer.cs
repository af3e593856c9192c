/*
 * Declares asynchronous playlist operations: creating a playlist, adding tracks to it, and listing
 * playlists and their tracks.
 */
using IxmeRen.Lib.Anghami.Models;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

public partial interface IPlaylistEndpoint
{
    Task<string> CreatePlaylist(string title);
    Task AddTracksToPlaylist(string playlistId, IEnumerable<string> tracksIds);
    Task<IEnumerable<Playlist>> GetPlaylistsAsync();
    Task<IEnumerable<Track>> GetPlaylistTracksAsync(string playlistId);
}
