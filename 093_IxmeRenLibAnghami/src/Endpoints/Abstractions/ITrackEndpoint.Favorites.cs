/*
 * Declares asynchronous track operations: searching, listing tracks, and adding or removing
 * favorites by track identifier strings.
 */
using IxmeRen.Lib.Anghami.Models;

namespace IxmeRen.Lib.Anghami.Endpoints.Abstractions;

public partial interface ITrackEndpoint
{
    Task<IEnumerable<Track>> SearchTracks(string searchCriteria);
    Task<IEnumerable<Track>> GetTracksAsync();
    Task AddTrackToFavorites(IEnumerable<string> tracksIds);
    Task RemoveTrackFromFavorites(IEnumerable<string> tracksIds);
}
