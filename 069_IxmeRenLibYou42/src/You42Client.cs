/*
 * Fetches top albums or an album's tracks: builds a GET request, sends it via the shared helper,
 * then unwraps the typed reply to a list.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.You42.Constants;
using IxmeRen.Lib.You42.Models;
using RestSharp;
using System.Text.Json;

namespace IxmeRen.Lib.You42;
public class You42Client
{
    // Get a list of top albums
    public async Task<List<You42Album>> GetTopAlbums()
    {
        var prepareRequest = RestSharpRequest.RequestPrepare(UrlConstants.TopAlbumsUrl, Method.Get);
        var response = (await RestSharpRequest.ApiActionAsync<Models.Base.ApiResponseBase<You42Album>>(prepareRequest));
        // Unwraps both envelope levels to reach the album list.
        return response.Data.Data;
    }

    // Get a list of tracks in an album
    public async Task<List<You42Track>> GetAlbumTracks(string albumId)
    {
        var prepareRequest = RestSharpRequest.RequestPrepare(UrlConstants.GetAlbumTracksUrl(albumId), Method.Get);
        var response = (await RestSharpRequest.ApiActionAsync<AlbumTracksResponse>(prepareRequest));
        // Keeps only the first track list; First throws if none came back.
        return response.Data.First();
    }
}
