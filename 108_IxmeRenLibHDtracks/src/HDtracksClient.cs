/*
 * Fetches album lists and one album's tracks from the web API. Each public method takes a URL from
 * ApiConstants and calls ExecuteRequest with the matching response type. It then returns the list
 * held in that response.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.HDtracks.Constants;
using IxmeRen.Lib.HDtracks.Models;
using IxmeRen.Lib.HDtracks.Models.Responses;
using RestSharp;

namespace IxmeRen.Lib.HDtracks;

public class HDtracksClient
{
    /// <summary>
    /// Only the first page of up to 100 albums is requested, and no further pages are fetched.
    /// </summary>
    public async Task<List<HDtracksAlbum>> GetNewReleasedAlbums()
    {
        var response = await ExecuteRequest<AlbumsResponse>(ApiConstants.NewReleasesAlbumsUrl);

        return response.Albums;
    }

    public async Task<List<HDtracksAlbum>> GetBestSellersAlbums()
    {
        var response = await ExecuteRequest<AlbumsResponse>(ApiConstants.BestSellersAlbumsUrl);

        return response.Albums;
    }

    public async Task<List<HDtracksAlbum>> GetPreOrdersAlbums()
    {
        var response = await ExecuteRequest<AlbumsResponse>(ApiConstants.PreOrdersAlbumsUrl);

        return response.Albums;
    }

    /// <summary>
    /// The List from TracksResponse is returned as IEnumerable.
    /// </summary>
    public async Task<IEnumerable<HDtracksTrack>> GetAlbumTracks(string albumId)
    {
        var response = await ExecuteRequest<TracksResponse>(ApiConstants.GetAlbumTracksUrl(albumId));

        return response.Tracks;
    }

    /// <summary>
    /// Each call prepares a new GET request; T is handed straight to ApiActionAsync as the result
    /// type.
    /// </summary>
    private Task<T> ExecuteRequest<T>(string url)
    {
        var request = RestSharpRequest.RequestPrepare(url, Method.Get);

        return RestSharpRequest.ApiActionAsync<T>(request);
    }
}
