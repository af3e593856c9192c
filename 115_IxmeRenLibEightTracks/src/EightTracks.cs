/*
 * Wraps the 8tracks web API behind one shared RestClient with a fixed browser user agent and
 * Referer header. AuthorizationAsync must run first: it stores the auth_token cookie, login and
 * user id that later calls put into request paths and Cookie headers. Playlist reads page through
 * mix_set listings, then fetch each mix's tracks with a separate request and copy the response
 * records into Track and Playlist models. Typed reads go through SendRequestAsync, which turns
 * failures into exceptions and clears IsConnected on an expired token, while the login and paging
 * calls parse raw responses themselves.
 */
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Lib.EightTracks.Models;
using IxmeRen.Shared.Json;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace IxmeRen.Lib.EightTracks;

public class EightTracksCredentials
{
    public string? Login { get; set; }
    public string? Password { get; set; }
}

public class EightTracks
{
    private RestClient RestClient { get; set; }
    public bool IsConnected { get; set; }

    private string? _authToken;
    private string? _login;
    private string? _userId;

    public EightTracks()
    {
        var restOptions = new RestClientOptions("https://8tracks.com")
        {
            UserAgent =
                "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:72.0) Gecko/20100101 Firefox/72.0"
        };
        RestClient = new RestClient(restOptions); 
        RestClient.AddDefaultHeader("Referer", "https://8tracks.com/sample-user-100000");
    }

    /// <summary>
    /// Non-success responses whose body contains the expired-token text set IsConnected to false
    /// and throw UnauthorizedAccessException; any other failure throws FailedHttpRequestException
    /// carrying the response, so a deserialized body is returned only on success.
    /// </summary>
    private async Task<T?> SendRequestAsync<T>(RestRequest request)
    {
        var response = await RestClient.ExecuteAsync(request);
        if (!response.IsSuccessful)
        {
            if (response.Content!.Contains("Auth Token is Expired"))
            {
                IsConnected = false;
                throw new UnauthorizedAccessException("");
            }

            throw new FailedHttpRequestException(response);
        }

        return JsonSerializer.Deserialize<T>(response.Content!);
    }

    /// <summary>
    /// Sends the credentials as parameters and reads the session from the reply: First throws if no
    /// auth_token cookie came back, and the result is true only when both the token and the login
    /// were found; the user id is stored but not checked.
    /// </summary>
    public async Task<bool> AuthorizationAsync(string email, string password)
    {
        var request = new RestRequest("/sessions/create_get.json");
        request.AddParameter("login", email);
        request.AddParameter("password", password);
        var response = await RestClient.ExecuteAsync(request);
        var json = JObject.Parse(response.Content!);
        _authToken = response.Cookies.First(x => x.Name == "auth_token").Value;
        _login = (string?) json["current_user"]["login"];
        _userId = (string?) json["current_user"]["id"];
        
        return _authToken != null && _login != null;
    }

    public async Task<List<Track>?> GetTracksById(string id)
    {
        var request = new RestRequest($"/mixes/{id}/tracks_for_international.jsonh");
        request.AddParameter("format", "jsonh");
        var mixResponse = await SendRequestAsync<TracksByIDResponse>(request);
        return mixResponse.Tracks?.Select(t => new Track { Id = t.Id, Title = t.Title, Album = t.Album, Artist = t.Artist }).ToList();;
    }

    public async Task<List<Track>?> GetPrivateMixTracks(string webPath)
    {
        var request = new RestRequest(webPath);
        request.AddParameter("format", "jsonh");

        // Private mixes need the session token sent as a cookie by hand; the public track reads
        // send none.
        request.AddHeader("Cookie", $"auth_token={_authToken};");
        var mixResponse = await SendRequestAsync<PrivateMix>(request); 
        return mixResponse.Mix.Tracks?.Select(t => new Track { Id = t.Id, Title = t.Title, Album = t.Album, Artist = t.Artist}).ToList();;
    }

    public async Task<List<Playlist>> GetPlaylists()
    {
        var playlists = new List<Playlist>();
        // Published mixes come first in the result, followed by private ones.
        playlists.AddRange(await GetPublisedMixes());
        playlists.AddRange(await GetPrivateMixes());
        return playlists;
    }

    /// <summary>
    /// Fetches every page of a paginated mix listing by appending the page number to resource,
    /// re-reading total_pages from each reply. With total_pages 3 it requests pages 1, 2 and 3 and
    /// returns three JObjects; the do-while still requests page 1 when the total is 0.
    /// </summary>
    private async Task<List<JObject>> GetPlaylists(string resource)
    {
        var playlists = new List<JObject>();
        var total = 0;
        var count = 1;
        do
        {
            var request = new RestRequest($"{resource}{count}");
            request.AddParameter("format", "jsonh");
            request.AddParameter("include", "pagination%2Cmixes%5Blikes_count%2Cuser%2Clength%5D%2Cdetail");
            request.AddHeader("Cookie", $"auth_token={_authToken};");
            var json = JObject.Parse((await RestClient.ExecuteAsync(request)).Content!);
            total = (int)json["mix_set"]!["pagination"]!["total_pages"];
            playlists.Add(json);
            count++;
        } while (count <= total);

        return playlists;
    }

    private async Task<List<Playlist>> GetPublisedMixes()
    {
        var playlists = new List<Playlist>();
        var publicMixes = await GetPlaylists($"/{_login}/mixes/");
        foreach (var json in  publicMixes)
        {
            // ReSharper disable once PossibleMultipleEnumeration
            var mixes = json["mix_set"]["mixes"]!.Select(m=> new { Id = m["id"].ToString(), Title = m["name"].ToString() });
            // ReSharper disable once PossibleMultipleEnumeration
            foreach (var mix in mixes)
            {
                // Each mix on each listing page costs one more awaited GetTracksById call, run one
                // after another, so a listing of 40 mixes makes 40 sequential track requests.
                playlists.Add(new Playlist
                {
                    Id = mix.Id,
                    Title = mix.Title,
                    Tracks = await GetTracksById(mix.Id)
                });
            }    
        }

        return playlists;
    }

    private async Task<List<Playlist>> GetPrivateMixes()
    {
        var playlists = new List<Playlist>();
        var privateMixes = await GetPlaylists($"users/{_login}/private_mixes/");
        foreach (var json in  privateMixes)
        {
            // ReSharper disable once PossibleMultipleEnumeration
            var mixes = json["mix_set"]["mixes"].Select(m => new { Id = m["id"].ToString(), Title = m["name"].ToString(), WebPath = m["web_path"].ToString() });
            // ReSharper disable once PossibleMultipleEnumeration
            foreach (var mix in mixes)
            {
                // Private mixes are addressed by their web_path rather than their id, and that
                // path is requested with the session cookie to read the tracks.
                playlists.Add(new Playlist
                {
                    Id = mix.Id,
                    Title = mix.Title,
                    Tracks = await GetPrivateMixTracks(mix.WebPath)
                });
            }    
        }

        return playlists;
    }
    
    public async Task<List<Track>?> GetFavoriteTracks()
    {
        // Sent without a Cookie header or format parameter; a reply with no tracks array makes the
        // result null rather than an empty list.
        var request = new RestRequest($"/users/{_login}/favorite_tracks");
        var favResponse = await SendRequestAsync<FavoriteTracksResponse>(request);
        return favResponse.Tracks?.Select(t => new Track { Id = t.Id, Title = t.Title, Album = t.Album, Artist = t.Artist }).ToList();;
    }

    public async Task<List<Playlist>> GetFavoritePlaylists()
    {
        var playlists = new List<Playlist>();
        // Liked mixes are listed under the user id saved at login, not the login name, then loaded
        // the same way as published mixes.
        var publicMixes = await GetPlaylists($"/mix_sets/liked:{_userId}/");
        foreach (var json in  publicMixes)
        {
            // ReSharper disable once PossibleMultipleEnumeration
            var mixes = json["mix_set"]["mixes"]!.Select(m=> new { Id = m["id"].ToString(), Title = m["name"].ToString() });
            // ReSharper disable once PossibleMultipleEnumeration
            foreach (var mix in mixes)
            {
                playlists.Add(new Playlist
                {
                    Id = mix.Id,
                    Title = mix.Title,
                    Tracks = await GetTracksById(mix.Id)
                });
            }    
        }
        return playlists;
    }
}
