/*
 * Implements artist search, the followed-artist list and following, all through the shared
 * RequestBuilder. Search maps the reply onto typed section models, while the list reads raw JSON
 * sections.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Shared.Json;
using Newtonsoft.Json.Linq;
using IxmeRen.Lib.Anghami.Endpoints.Abstractions;
using IxmeRen.Lib.Anghami.Helper;
using IxmeRen.Lib.Anghami.Models;
using IxmeRen.Lib.Anghami.Models.Response;
using IxmeRen.Lib.Anghami.Request;
using RestSharp;

namespace IxmeRen.Lib.Anghami.Endpoints;

public class ArtistEndpoint : BaseEndpoint, IArtistEndpoint
{
    public ArtistEndpoint(RequestBuilder builder) : base(builder) { }

    public async Task<IEnumerable<Artist>> SearchArtist(string searchCriteria)
    {
        var body = new Dictionary<string,string>()
        {
            { "query", searchCriteria }
        };
        // Only sections in the "artists" group are kept. Each item's Name becomes the Artist's
        // Title, and all other fields are dropped.
        return (await RequestBuilder.ExecuteRequest<ArtistSearchResponse>(EndpointType.GETtabsearch, Method.Get, body)).Sections
            .Where(x=>x.Group == "artists")
            .SelectMany(x=>x.Data!.Select(y => new Artist()
            {
                Id = y.Id,
                Title = y.Name
            }));
    }

    public async Task<IEnumerable<Artist>> GetArtistsAsync()
    {
        var responseJson = await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.GETfollowArtistList, Method.Get).ConfigureAwait(false);
        // The first section's "data" value is taken as the artist list. If the response, its
        // sections or that data is absent, an empty list is returned instead.
        var artistData = responseJson?
            .Value<Newtonsoft.Json.Linq.JArray>("sections")?
            .Values("data")?
            .FirstOrDefault();
        if (artistData == null)
        {
            return new List<Artist>();
        }
        
        return artistData.ToString()!.Deserialize<List<Artist>>();
    }

    public async Task AddArtist(string artistId)
    {
        // Following sends the action value "follow", where likes in the other endpoints send
        // "like"; the response is discarded.
        var body = new Dictionary<string, string>()
        {
            {"artistId", artistId},
            {"action", "follow"}
        };
        _ = await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.followARTIST, Method.Post, body);
    }
}
