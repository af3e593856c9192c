/*
 * Declares asynchronous artist operations: listing artists, following one by its id, and searching
 * by title.
 */
using IxmeRen.Lib.WynkMusic.Model;

namespace IxmeRen.Lib.WynkMusic.Endpoints.Abstractions;

public interface IArtistEndpoint
{
    Task<IEnumerable<Artist>> GetArtistsAsync();
    Task<bool> FollowArtistAsync(string idArtist);
    Task<IEnumerable<Artist>> SearchArtistAsync(string titleArtist);
}
