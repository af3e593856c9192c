/*
 * Declares artist search, listing followed artists and following an artist, as implemented by
 * ArtistEndpoint.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Lib.Anghami.Models;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

public partial interface IArtistEndpoint
{
    Task<IEnumerable<Artist>> SearchArtist(string searchCriteria);
    Task<IEnumerable<Artist>> GetArtistsAsync();
    Task AddArtist(string artistId);
}
