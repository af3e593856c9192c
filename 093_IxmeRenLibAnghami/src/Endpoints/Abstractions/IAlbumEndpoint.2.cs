using IxmeRen.Lib.Anghami.Models;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

/// <summary>
/// Album operations of the signed-in account, by service album id.
/// </summary>
public interface IAlbumEndpoint
{
    Task AddAlbum(string albumId);
    Task<IEnumerable<Album>> SearchAlbums(string searchCriteria);
    Task<IEnumerable<Track>> GetAlbumTracksAsync(string albumId);
    Task<IEnumerable<Album>> GetAlbumsAsync();
    Task<Album> GetAlbumById(string id);
}
