/*
 * Declares asynchronous artist operations: searching, subscribing to several ids at once, listing
 * library artists, fetching one artist by browse id and removing one.
 */
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using IxmeRen.Lib.YoutubeMusic.Models;

namespace IxmeRen.Lib.YoutubeMusic.Abstractions;

public interface IArtistEndpoint
{
    Task<IEnumerable<YoutubeArtist>> SearchArtistsAsync(string query);
    Task SubscribeArtistsAsync(IEnumerable<string> ids);
    Task<IEnumerable<YoutubeArtist>> GetLibraryArtistsAsync();
    Task<IEnumerable<YoutubeArtist>> GetYoutubeArtistsAsync();
    /// <summary>
    /// Returns the Temperatures response model itself rather than mapped YoutubeArtist items.
    /// </summary>
    Task<Temperatures> GetResponce();
    Task RemoveArtist(string Id);
    Task<YoutubeArtist> GetArtistById(string browseId);
}
