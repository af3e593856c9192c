/*
 * Declares the asynchronous album operations an implementation must provide: listing and searching
 * albums, reading an album's tracks, adding and removing albums, and resolving albums from a
 * browse id.
 */
using IxmeRen.Lib.YoutubeMusic.Models;

namespace IxmeRen.Lib.YoutubeMusic.Abstractions;

public interface IAlbumEndpoint
{
    Task<List<YoutubeAlbum>> GetAlbumsAsync();
    Task<IEnumerable<YoutubeTrack>> GetAlbumTracksAsync(string albumId);
    Task AddAlbumAsync(string ids);
    Task<IEnumerable<YoutubeAlbum>> SearchAlbumsAsync(string query);
    Task RemoveAlbum(string albumId, bool isUploaded);
    Task<List<YoutubeAlbum>> GetAlbumsByBrowseIdAsync(string browseId);
    Task<string> GetAlbumIdByBrowseId(string browseId);
}
