/*
 * Fetches the user's liked tracks page by page, searches tracks by text and sends a like for one
 * track. Paging follows the playlist listing: the page count comes from LikesCount, and at least
 * one page is requested once a user id is known. Only liking attaches the stored cookie string.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.HearthisAt.ApiEndpoints.Base;
using IxmeRen.Lib.HearthisAt.Constants;
using IxmeRen.Lib.HearthisAt.Models;
using Newtonsoft.Json;
using RestSharp;

namespace IxmeRen.Lib.HearthisAt.ApiEndpoints;

public class TrackEndpoint : BaseEndpoint
{
    public TrackEndpoint(User user, string cookies) : base(user, cookies)
    {
    }

    public async Task<List<Track>> GetLikedTracks()
    {
        if (_user?.Id == null)
        {
            return null;
        }

        var tracks = new List<Track>();
        // For 20 likes, 20 / 20 = 1 with no remainder, so exactly one page is fetched.
        int pageCount = _user.LikesCount / ItemsCountOnOnePage + (_user.LikesCount % ItemsCountOnOnePage > 0 ? 1 : 0);
        int currentPage = 1;

        do
        {
            var parameters = new Dictionary<string, string>
            {
                { "page", currentPage.ToString() },
                { "count", ItemsCountOnOnePage.ToString() }
            };

            var request = RestSharpRequest.RequestPrepare(Endpoints.GetLikes(_user), Method.Get)
                .WithUrlencodedBody(parameters);

            List<Track>?  tracksFromPlaylist = await RestSharpRequest.ApiActionAsync<List<Track>>(request);
            if (tracksFromPlaylist is not null)
            {
                tracks.AddRange(tracksFromPlaylist);
            }
        } while (currentPage++ < pageCount);

        return tracks;
    }

    public async Task<List<Track>> SearchTrack(string criteria)
    {
        var request = RestSharpRequest.RequestPrepare(Endpoints.SearchTrack(criteria), Method.Get);

        // A response that cannot be deserialized into a track list gives an empty list instead of
        // an exception. Other exceptions still propagate.
        try
        {
            return await RestSharpRequest.ApiActionAsync<List<Track>>(request);
        }
        catch (JsonSerializationException)
        {
            return new List<Track>();
        }
    }

    public Task LikeTrack(string id)
    {
        var request = RestSharpRequest.RequestPrepare(Endpoints.SendTrack(id), Method.Get);
        // Unlike the read methods, this request carries the stored cookie string.
        request.AddHeader("Cookie", _cookies);

        return RestSharpRequest.ApiActionRaw(request);
    }
}
