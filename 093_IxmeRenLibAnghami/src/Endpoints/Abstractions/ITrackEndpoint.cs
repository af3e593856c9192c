/*
 * Declares song search and liking a song by its id, as implemented by TrackEndpoint.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Lib.Anghami.Models;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

public partial interface ITrackEndpoint
{
    Task<IEnumerable<Track>> SearchTrack(string searchCriteria);
    Task AddTrackAsync(string trackID);
}
