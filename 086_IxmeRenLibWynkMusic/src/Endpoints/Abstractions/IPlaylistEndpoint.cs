/*
 * Declares asynchronous playlist operations: listing all, own and followed playlists, and creating
 * one from a title and tracks.
 */
using IxmeRen.Lib.WynkMusic.Model;

namespace IxmeRen.Lib.WynkMusic.Endpoints.Abstractions;

public interface IPlaylistEndpoint
{
    Task<IEnumerable<Playlist>> GetAllPlaylistsAsync();
    Task<IEnumerable<Playlist>> GetMyPlaylistsAsync();
    Task<IEnumerable<Playlist>> GetFollowedPlaylistsAsync();
    Task<string> CreatePlaylistAsync(string title, IEnumerable<Track> tracks);
}
