/*
 * Declares the album operations: liking an album, searching, listing liked albums, and fetching
 * one album or its tracks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Lib.Anghami.Models;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

public partial interface IAlbumEndpoint
{
    Task AddAlbum(string albumId);
    Task<IEnumerable<Album>> SearchAlbums(string searchCriteria);
    Task<IEnumerable<Track>> GetAlbumTracksAsync(string albumId);
    Task<IEnumerable<Album>> GetAlbumsAsync();
    Task<Album?> GetAlbumById(string id);
}
