/*
 * Implements song search on top of the shared search call, and liking a song through
 * RequestBuilder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Lib.Anghami.Endpoints.Abstractions;
using IxmeRen.Lib.Anghami.Helper;
using IxmeRen.Lib.Anghami.Models;
using IxmeRen.Lib.Anghami.Request;
using RestSharp;

namespace IxmeRen.Lib.Anghami.Endpoints;

public partial class TrackEndpoint : BaseEndpoint, ITrackEndpoint
{
    public TrackEndpoint(RequestBuilder builder) : base(builder) { }

    public async Task<IEnumerable<Track>> SearchTrack(string searchCriteria)
    {
        // Only the "songs" group is kept. Song items carry their title in Name, which becomes
        // Track.Title, and their artist and album fields are copied across.
        return (await SearchItems(searchCriteria)).Sections
            .Where(x=>x.Group == "songs")
            .SelectMany(x=>x.Data!.Select(y => new Track()
            {
                Id = y.Id,
                Title = y.Name,
                Artist = y.Artist,
                Album = y.Album,
                AlbumID = y.AlbumId
            }));
    }

    public async Task AddTrackAsync(string trackID)
    {
        // The like request sends the id as "songId" and discards the response.
        var body = new Dictionary<string,string>()
        {
            { "songId", trackID },
            { "action", "like" }
        };
        _ = await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.LIKEsong, Method.Post, body);
    }
}
