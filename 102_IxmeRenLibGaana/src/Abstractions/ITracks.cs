using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Lib.Gaana.Models;

namespace IxmeRen.Lib.Gaana.Abstractions;

public interface ITracks
{
    /// <summary>
    /// Gets all user tracks for the currently authenticated user.
    /// </summary>
    Task<List<Track>> GetFavoriteTracks();

     /// <summary>
    /// Deletes favorites by ids.
    /// </summary>
    /// <param name="ids">The identifiers of the favorites to delete.</param>
    Task DeleteTracks(IEnumerable<string> ids);

}
