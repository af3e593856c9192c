/*
 * Implements playlist operations through the shared RequestBuilder, with OpenPlaylistAsync as the
 * common step. It fetches one playlist by id and returns the playlists parsed from the second
 * section's data. GetMyPlaylistsAsync lists the user's playlists and opens each one concurrently.
 * GetMyAnghamiPlaylistAsync finds a playlist id inside the library response and opens it.
 * GetPlaylistTrackAsync returns the tracks of the first opened entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Shared.Json;
using IxmeRen.Lib.Anghami.Endpoints.Abstractions;
using IxmeRen.Lib.Anghami.Helper;
using IxmeRen.Lib.Anghami.Models;
using IxmeRen.Lib.Anghami.Models.Response;
using IxmeRen.Lib.Anghami.Request;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace IxmeRen.Lib.Anghami.Endpoints;

public partial class PlaylistEndpoint : BaseEndpoint, IPlaylistEndpoint
{
    public PlaylistEndpoint(RequestBuilder builder) : base(builder) { }

    public async Task<CreatedPlaylistResponse> CreatePlaylistAsync(string playlistName, string playlistDescription)
    {
        var body = new Dictionary<string,string>()
        {
            { "name", playlistName },
            { "description", playlistDescription }
        };
        // The name and description are sent as request fields, and the reply is mapped straight
        // onto CreatedPlaylistResponse.
        return await RequestBuilder.ExecuteRequest<CreatedPlaylistResponse>(EndpointType.PLAYLISTcreate, Method.Post, body);
    }

    public async Task<IEnumerable<Models.Playlist>> GetMyAnghamiPlaylistAsync()
    {
        var responseJson = await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.GETplaylistlibrary, Method.Get).ConfigureAwait(false);

        // The pattern match both null-checks the chain and binds the first section's data to
        // sectionData; any missing link returns an empty list.
        if (!(responseJson?
                .Value<JArray>("sections")?
                .Values("data")?.FirstOrDefault() is JToken sectionData))
        {
            return new List<Playlist>();
        }

        // The nested "data" object is read as a dictionary, and its third value in property order
        // is used as the playlist id. ElementAt throws if that object has fewer than three
        // entries.
        if (!(sectionData.SelectToken("data")?
                .ToObject<Dictionary<string,JToken>>()?
                .Values.ElementAt(2)
                .ToString() is { } playlistJson && await OpenPlaylistAsync(playlistJson).ConfigureAwait(false) is {} data))
        {
            return new List<Playlist>();
        }

        // The playlist titled "Needs Title", if any, gets a null title.
        if (data.FirstOrDefault(x => x.Title == "Needs Title") is { } needsTitle)
        {
            needsTitle.Title = null;
        }

        return data;
    }

    public async Task<IEnumerable<Models.Playlist>> GetMyPlaylistsAsync()
    {
        var responseJson = await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.GETuserplaylists, Method.Get).ConfigureAwait(false);
        var playlistData = responseJson?
            .Value<JArray>("sections")?
            .Values("data")?
            .FirstOrDefault()?
            .ToString();

        if (playlistData == null)
        {
            return new List<Playlist>();
        }
        
        var playlists = playlistData.Deserialize<List<Playlist>>();

        // A playlist that opens empty is kept as listed (id and name), without tracks.
        var opened = await Task.WhenAll(playlists.Select(x => OpenPlaylistAsync(x.Id))).ConfigureAwait(false);
        // Task.WhenAll keeps input order, so opened[i] is the result for playlists[i]. When that
        // result has entries, its first entry replaces the listed playlist.
        return playlists.Select((x, i) => opened[i].Count > 0 ? opened[i][0] : x)
            .ToList();
    }

    public async Task<IEnumerable<Track>> GetPlaylistTrackAsync(string playlistId)
    {
        if (await OpenPlaylistAsync(playlistId) is not { } playlist)
        {
            return new List<Track>();
        }

        // Only the tracks of the first opened playlist are returned.
        return playlist.FirstOrDefault()?.Tracks;
    }
    
    public async Task<IList<Playlist>> OpenPlaylistAsync(string playlistId, int pageNum=1, int numPages=1)
    {
        if (await RequestPlaylist(playlistId, pageNum, numPages).ConfigureAwait(false) is not { } playlist)
        {
            return Array.Empty<Playlist>();
        }

        // With pageNum 1 and numPages 3, this loop requests pages 2 and 3. The list returned is
        // the one parsed from the first request.
        while(pageNum < numPages)
        {
            await RequestPlaylist(playlistId, ++pageNum, numPages).ConfigureAwait(false);
        }

        return playlist;
    }

    
    private async Task<IList<Playlist>?> RequestPlaylist(string playlistId, int pageNum=1, int numPages=1)
    {
        var body = new Dictionary<string, string>
        {
            {"playlistId", playlistId},
            {"numPages", numPages.ToString() },
            {"pageNum", pageNum.ToString() }
        };
        var responseJson = await RequestBuilder.ExecuteRequest<Newtonsoft.Json.Linq.JObject>(EndpointType.GETplaylistdata, Method.Get, body).ConfigureAwait(false);
        // The playlist array is read from the data of the second section, at index 1. With fewer
        // sections or no response, the method returns null.
        var playlistData = responseJson?
            .Value<JArray>("sections")?
            .Values("data")?
            .ElementAtOrDefault(1)?
            .ToString();
        return playlistData?.Deserialize<Playlist[]>();

    }
}
