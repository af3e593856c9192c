/*
 * Declares async track operations: read favorites, add one by id, search by title.
 */
using IxmeRen.Lib.WynkMusic.Model;

namespace  IxmeRen.Lib.WynkMusic.Endpoints.Abstractions;

public interface ITrackEndpoint
{
    Task<IEnumerable<Track>> GetFavoritesAsync();
    Task AddTracksToFavoritesAsync(string idTrack);
    Task<IEnumerable<Track>> SearchTrackAsync(string titleTrack);
}
