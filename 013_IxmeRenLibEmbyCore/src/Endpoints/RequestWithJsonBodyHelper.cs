/*
 * A request-helper variant that sends bodies as JSON and adds tracks by posting the full id list
 * to the playlist itself.
 */
using IxmeRen.Abstractions.RestSharp.Extensions;
using RestSharp;

namespace IxmeRen.Lib.Emby.Core.Endpoints;

public class RequestWithJsonBodyHelper : RequestHelperBase
{
    public RequestWithJsonBodyHelper(string apiRoot, string userId, Dictionary<string, string> defaultHeaders) : base(apiRoot, userId, defaultHeaders)
    {
    }

    /// <summary>
    /// The body carries UserId plus the current ids followed by the new ones. For example, current
    /// [a, b] and new [c] give [a, b, c].
    /// </summary>
    public override RestRequest BuildTrackAdditionRequest(string playlistId, IEnumerable<string> currentIds, IEnumerable<string> newIds)
    {
        var request = BaseRequest($"/Playlists/{playlistId}", Method.Post, new Dictionary<string, string>())
            .WithJsonBody(new
            {
                UserId,
                Ids = currentIds.Concat(newIds)
            });

        return request;
    }

    public override RestRequest SetRequestBody(RestRequest request, object body)
    {
        return request.WithJsonBody(body);
    }
}
