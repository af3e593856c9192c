/*
 * Sends album requests through the shared RequestBuilder and reshapes the grouped JSON sections
 * the gateway returns. Reads walk the response's "sections" array and deserialize "data" entries
 * into models. GetAlbumsAsync calls GetAlbumTracksAsync once for each listed album. Likes are
 * posted with an action field, and their response is discarded.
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

public class AlbumEndpoint : BaseEndpoint, IAlbumEndpoint
{
    public AlbumEndpoint(RequestBuilder builder) : base(builder) { }

    public async Task AddAlbum(string albumId)
    {
        var body = new Dictionary<string, string>()
        {
            {"albumId", albumId},
            {"action", "like"}
        };
        _ = await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.LIKEalbum, Method.Post, body);
    }

    public async Task<IEnumerable<Album>> SearchAlbums(string searchCriteria)
    {
        // Only sections in the "albums" group are kept, and their Data items are flattened into
        // Album objects whether the section held an array or a keyed object.
        return (await SearchItems(searchCriteria)).Sections
            .Where(x=>x.Group == "albums")
            .SelectMany(x=>x.Data!.Select(y => new Album()
            {
                Id = y.Id,
                Title = y.Title,
                Artist = y.Artist,
                ArtistID = y.ArtistId
            }));
    }

    public async Task<IEnumerable<Track>> GetAlbumTracksAsync(string albumId)
    {
        // An empty or null id returns an empty list without sending any request.
        if (string.IsNullOrEmpty(albumId))
        {
            return new List<Track>();
        }
        var body = new Dictionary<string,string>()
        {
            { "albumId", albumId }
        };
        var responseJson =  await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.GETalbumdata, Method.Get, body).ConfigureAwait(false);
        // Only the first section's "data" value is used as the track list. If the response, the
        // sections array or that data is missing, this value is null.
        var responseTrackData = responseJson?
            .Value<Newtonsoft.Json.Linq.JArray>("sections")?
            .Values("data")?
            .FirstOrDefault();

        if (responseTrackData == null)
        {
            return new List<Track>();
        }
        
        return responseTrackData.ToString()!.Deserialize<List<Track>>();
    }

    public async Task<IEnumerable<Album>> GetAlbumsAsync()
    {
        var responseJson = await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.GETlikedalbums, Method.Get).ConfigureAwait(false);
        var ddd = responseJson?
            .Value<Newtonsoft.Json.Linq.JArray>("sections")?
            .Values("data");

        var albumData = ddd;

        var results = new List<Album>();
        if (albumData == null)
        {
            return results;
        }
        
        foreach (var ssss in albumData)
        {
            results.AddRange(ssss.ToString()!.Deserialize<List<Album>>());
        }

        // One track request per album starts at once. Task.WhenAll returns results in the order
        // the tasks were given, so tasks[i] belongs to results[i] below.
        var task = results.Select(x=>GetAlbumTracksAsync(x.Id)).ToArray();

        var tasks = await Task.WhenAll(task).ConfigureAwait(false);

        for (int i = 0; i < results.Count; i++)
        {
            results[i].Tracks = tasks[i];
        }

        return results;
    }

    public async Task<Album?> GetAlbumById(string id)
    {
        var body = new Dictionary<string, string>
        {
            {"albumId", id }
        };
        
        var response = await RequestBuilder.ExecuteRequest<Album?>(EndpointType.GETalbumdata, Method.Get, body);

        return response;
    }
}
