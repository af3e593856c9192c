using IxmeRen.Lib.Anghami.Models;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

/// <summary>
/// Artist search, followed artists, and following by artist id.
/// </summary>
public interface IArtistEndpoint
{
    Task<IEnumerable<Artist>> SearchArtist(string searchCriteria);
    Task<IEnumerable<Artist>> GetArtistsAsync();
    Task AddArtist(string artistId);
}
