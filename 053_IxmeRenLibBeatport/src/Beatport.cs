/*
 * Wraps the Beatport website and its v4 API for one signed-in user. AuthorizeAsync logs in through
 * the site's auth endpoints and stores a token; the read methods then fetch playlists, tracks,
 * followed artists and labels, or search the catalog, and the write methods edit playlists and
 * follows. Every call goes through SendRequestAsync, which attaches the cookies kept from earlier
 * responses and the stored token, then merges new cookies back in. One instance therefore carries
 * the whole session, and login must come before any API call.
 */
using System.Net;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using RestSharp;
using IxmeRen.Lib.Beatport.Models;
using IxmeRen.Lib.Beatport.RequestModels;
using IxmeRen.Lib.Beatport.ResponseModels;
using IxmeRen.Shared.Json;
using ArtistResponse = IxmeRen.Lib.Beatport.ResponseModels.ArtistResponse;
using Track = IxmeRen.Lib.Beatport.Models.Track;

namespace IxmeRen.Lib.Beatport;

public class Beatport
{
    private RestClient _restClient;
    /// <summary>
    /// Set only by GetToken; until then every request to an ApiUrl address is refused before it is
    /// sent.
    /// </summary>
    private TokenResponse _token;
    /// <summary>
    /// Null until the first response that sets cookies; after that UpdateCookies keeps it current
    /// and AddCookies replays it on each request.
    /// </summary>
    private List<Cookie> _cookies;

    /// <summary>
    /// Base address of the client; unlike UrlBuilder.MainUrl it ends in a slash.
    /// </summary>
    public const string MainUrl = "https://www.beatport.com/";

    public Beatport()
    {
        _restClient = new RestClient(MainUrl);
        // The referer header is sent with every request made by this client.
        _restClient.AddDefaultHeaders(new Dictionary<string, string>
        {
            { "referer", "https://www.beatport.com" }
        });
    }

    /// <summary>
    /// Deserializes the body of the raw overload's response into T, so cookie and token handling
    /// apply here too.
    /// </summary>
    private async Task<T> SendRequestAsync<T>(RestRequest request)
    {
        var response = await SendRequestAsync(request);
        return JsonSerializer.Deserialize<T>(response.Content!);
    }

    private async Task<RestResponse> SendRequestAsync(RestRequest request)
    {
        // Cookies go on first so the session set up by the login steps travels with every later
        // call.
        AddCookies(request);

        // With a token, the header is its type and access token joined by a space; without one,
        // only main-site calls such as the auth endpoints are let through.
        if (_token != null)
        {
            request.AddHeader("Authorization", _token.TokenType + " " + _token.AccessToken);
        }
        else if (request.Resource.StartsWith(UrlBuilder.ApiUrl))
        {
            throw new AuthorizationException("The user is not authorized.");
        }

        var response = await RestSharpRequest.ApiActionRaw(request, _restClient);

        // Cookies are merged before returning, so the next call, such as GetToken right after
        // login, sends what this response set.
        UpdateCookies(response);

        return response;
    }

    /// <summary>
    /// The steps must run in order: the CSRF token goes into the login form, the login response
    /// leaves cookies in _cookies, and GetToken reads the session with those cookies. Returns true
    /// on success; any failure, including an AuthorizationException, is rethrown wrapped in a new
    /// AuthorizationException with the original message.
    /// </summary>
    public async Task<bool> AuthorizeAsync(string login, string password)
    {
        try
        {
            var csrfToken = await GetCsrfToken();

            var loginRequest = RestSharpRequest.RequestPrepare(UrlBuilder.AuthCallback, Method.Post)
                .WithJsonBody(new Dictionary<string, string>
                {
                    { "username", login },
                    { "password", password },
                    { "csrfToken", csrfToken },
                    { "json", "true" }
                });

            await SendRequestAsync(loginRequest);

            await GetToken();

            return true;
        }
        catch (Exception e)
        {
            throw new AuthorizationException(e.Message, e);
        }
    }

    public async Task<string> GetCsrfToken()
    {
        var request = RestSharpRequest.RequestPrepare(UrlBuilder.AuthCsrf, Method.Get);
        return (await SendRequestAsync<CsrfTokenResponse>(request)).CsrfToken;
    }

    public async Task GetToken()
    {
        // Reads the session endpoint; the stored token is replaced by the one in the response, and
        // later API calls depend on it.
        var request = new RestRequest(UrlBuilder.AuthSession);
        _token = (await SendRequestAsync<SessionResponse>(request)).Token;
    }

    /// <summary>
    /// Lists playlists page by page, then loads each one's tracks concurrently; Task.WhenAll
    /// returns results in input order, so tracks[i] belongs to playlists[i].
    /// </summary>
    public async Task<List<Playlist>> GetPlaylists()
    {
        var results = await GetPagedItems<PlaylistResponse>(UrlBuilder.UserPlaylists);

        var playlists = results
            .Select(p => new Playlist {
                Id = p.Id.ToString(),
                Title = p.Name
            })
            .ToList();

        var tracks = await Task.WhenAll(playlists.Select(x => GetPlaylistTracks(x.Id)).ToList());

        for (var i = 0; i < playlists.Count; i++)
        {
            playlists[i].Tracks = tracks[i].ToList();
        }

        return playlists;
    }

    public async Task<List<Track>> GetPlaylistTracks(string playlistId)
    {
        var results = await GetPagedItems<PlaylistTrackResponse>(UrlBuilder.BuildUserPlaylistTracksUrl(playlistId));
        // ItemId holds the playlist entry's own id, which is not the track id;
        // RemoveTracksFromPlaylist needs it to delete entries.
        var tracks = results.Select(t => new Track
        {
            Id = t.Track.Id.ToString(),
            Title = t.Track.Name,
            Album = t.Track.Release.Name,
            Artists = t.Track.Artists.Select(a => a.Name).ToList(),
            Duration = t.Track.Length,
            Url = UrlBuilder.GetTrackUrl(t.Track),
            ImageUri = t.Track.Release.Image.Uri,
            ItemId = t.Id.ToString(),
            Isrc = t.Track.Isrc
        });

        return tracks.ToList();
    }

    public Task<List<Track>> GetTracks() => GetTracks(UrlBuilder.UserTracks);

    public Task<List<Track>> GetCollection() => GetTracks(UrlBuilder.UserDownloads);

    private async Task<List<Track>> GetTracks(string url)
    {
        var results = await GetPagedItems<TrackResponse>(url);
        // Here ItemId is simply the track id, since these items are not playlist entries.
        var tracks = results.Select(t => new Track
        {
            Id = t.Id.ToString(),
            Title = t.Name,
            Album = t.Release.Name,
            Artists = t.Artists.Select(a => a.Name).ToList(),
            Duration = t.Length,
            Url = UrlBuilder.GetTrackUrl(t),
            ImageUri = t.Release.Image.Uri,
            ItemId = t.Id.ToString(),
            Isrc = t.Isrc
        });

        return tracks.ToList();
    }

    /// <summary>
    /// Artists and labels share one response shape; only the builder of the profile URL differs.
    /// </summary>
    public Task<List<Artist>> GetArtists() => GetArtists(UrlBuilder.UserArtists, UrlBuilder.GetArtistUrl);

    public Task<List<Artist>> GetLabels() => GetArtists(UrlBuilder.UserLabels, UrlBuilder.GetLabelUrl);

    private async Task<List<Artist>> GetArtists(string url, Func<ArtistResponse, string> getItemUrlFunc)
    {
        // Unlike the track lists, this list is read in one unpaged request and must come back as a
        // plain JSON array.
        var request = new RestRequest(url);

        var results = await SendRequestAsync<ArtistResponse[]>(request);
        var artists = results.Select(x => new Artist
        {
            Id = x.Id.ToString(),
            Title = x.Name,
            Url = getItemUrlFunc(x),
            ImageUri = x.Image.Uri
        });

        return artists.ToList();
    }

    /// <summary>
    /// Requests pages of 100 starting at page 1 until a response's Next is null, collecting every
    /// Results list. For example, 250 items take three requests returning 100, 100 and 50, the last
    /// with Next null. An empty list still costs one request.
    /// </summary>
    private async Task<List<T>> GetPagedItems<T>(string path)
    {
        var results = new List<T>();

        var page = 1;
        const int perPage = 100;
        PagedResponse<T> response;

        do
        {
            var request = new RestRequest(path);
            request.AddParameter("page", page);
            request.AddParameter("per_page", perPage);

            response = await SendRequestAsync<PagedResponse<T>>(request);
            results.AddRange(response.Results);

            page++;
        } while (response.Next != null);

        return results;
    }

    /// <summary>
    /// Returns the new playlist's id as a string.
    /// </summary>
    public async Task<string> CreatePlaylist(string title)
    {
        var request = RestSharpRequest.RequestPrepare(UrlBuilder.UserPlaylists, Method.Post)
            .WithJsonBody(new NameRequest { Name = title });
        var response = await SendRequestAsync<PlaylistCreationResponse>(request);
        return response.Id.ToString();
    }

    public async Task AddTracksToPlaylist(string playlistId, IEnumerable<string> trackIds)
    {
        // Adds all given tracks in one bulk call, sending the ids as given in a track_ids JSON
        // array.
        var request = RestSharpRequest.RequestPrepare(UrlBuilder.BuildModifyUserPlaylistTracksUrl(playlistId), Method.Post)
            .WithJsonBody(new { track_ids = trackIds });

        await SendRequestAsync(request);
    }

    public Task AddArtist(string id, string url) => ModifyArtistSubscription(id, url, Method.Post);

    public async Task UpdatePlaylist(string playlistId, string title)
    {
        // Renames with PATCH, sending only the name.
        var request = new RestRequest(UrlBuilder.BuildUserPlaylistUrl(playlistId), Method.Patch)
            .WithJsonBody(new NameRequest { Name = title });

        await SendRequestAsync(request);
    }

    /// <summary>
    /// POST follows and DELETE unfollows on the same endpoint, and the item URL decides the body
    /// kind. For example, a label URL ending in /label/x/5 loses the main address to become
    /// /label/x/5, so LabelIdsRequest with [5] is sent; any other URL sends ArtistIdsRequest.
    /// Convert.ToInt32 throws for an id that is not an integer.
    /// </summary>
    private async Task ModifyArtistSubscription(string id, string url, Method method)
    {
        var artistIds = new[] { Convert.ToInt32(id) };

        url = url.Replace(UrlBuilder.MainUrl, string.Empty);
        object content = url.StartsWith("/label")
            ? new LabelIdsRequest { LabelIds = artistIds }
            : new ArtistIdsRequest { ArtistIds = artistIds };

        var request = new RestRequest(UrlBuilder.UserBeatport, method)
            .WithJsonBody(content);

        await SendRequestAsync(request);
    }

    public async Task RemovePlaylist(string playlistId)
    {
        var request = RestSharpRequest.RequestPrepare(UrlBuilder.BuildUserPlaylistUrl(playlistId), Method.Delete);
        await SendRequestAsync(request);
    }

    public async Task RemoveTracksFromPlaylist(string playlistId, IEnumerable<string> trackIds)
    {
        // Entries are deleted by item id, so the current contents are fetched to map each track id
        // to its entry. Ids not found are dropped, and a repeated track maps to its first entry;
        // for ids [11, 99] with 11 at entry 503, [503] is sent. With no matches an empty list is
        // still sent.
        var playlistTracks = await GetPlaylistTracks(playlistId);
        var itemIds = trackIds
            .Select(t => playlistTracks.FirstOrDefault(x => x.Id == t)?.ItemId)
            .Where(id => id != null)
            .Select(id => Convert.ToInt32(id))
            .ToArray();

        var request = RestSharpRequest.RequestPrepare(UrlBuilder.BuildModifyUserPlaylistTracksUrl(playlistId), Method.Delete)
            .WithJsonBody(new ItemIdsRequest { ItemIds = itemIds });
        await SendRequestAsync(request);
    }

    public Task RemoveArtist(string id, string url) => ModifyArtistSubscription(id, url, Method.Delete);

    public async Task<List<Track>> SearchTrack(string query)
    {
        var results = await SendSearchRequest(query, "tracks");
            
        var tracks = results.Tracks!.Select(t => new Track
        {
            Id = t.Id.ToString(),
            Title = t.Name,
            Album = t.Release.Name,
            Artists = t.Artists.Select(a => a.Name).ToList(),
            Duration = t.Length,
            Url = UrlBuilder.GetTrackUrl(t),
            ImageUri = t.Release.Image.Uri,
            ItemId = t.Id.ToString(),
            Isrc = t.Isrc
        });

        return tracks.ToList();
    }

    public async Task<List<Artist>> SearchArtist(string query)
    {
        var results = await SendSearchRequest(query, "artists");

        var artists = results.Artists!.Select(a => new Artist
        {
            Id = a.Id.ToString(),
            Title = a.Name,
            Url = UrlBuilder.GetArtistUrl(a),
            ImageUri = a.Image.Uri
        });

        return artists.ToList();
    }

    public async Task<List<Release>> SearchRelease(string query)
    {
        var results = await SendSearchRequest(query, "releases");

        var releases = results.Releases!.Select(r => new Release
        {
            Id = r.Id.ToString(),
            Title = r.Name,
            Artists = r.Artists.Select(a => a.Name).ToList(),
            Url = UrlBuilder.GetReleaseUrl(r),
            ImageUri = r.Image.Uri
        });

        return releases.ToList();
    }

    /// <summary>
    /// Searches the catalog for one result kind; each caller reads only the matching collection,
    /// Tracks, Artists or Releases, as non-null.
    /// </summary>
    private Task<SearchResponse> SendSearchRequest(string query, string type)
    {
        var request = new RestRequest(UrlBuilder.Search);
        request.AddParameter("type", type);
        request.AddParameter("q", query);

        return SendRequestAsync<SearchResponse>(request);
    }

    /// <summary>
    /// Does nothing before any cookie has arrived; otherwise sends every stored cookie as a
    /// name-to-value map for the beatport.com domain.
    /// </summary>
    private void AddCookies(RestRequest request)
    {
        if (_cookies == null)
        {
            return;
        }

        var cookies = _cookies.ToDictionary(x => x.Name, x => x.Value);
        request.WithCookies(cookies, "beatport.com");
    }

    /// <summary>
    /// Ignores responses without a Set-Cookie header. The first cookies received become the store;
    /// after that only cookies whose value matches no stored value are merged, overwriting the
    /// value of a stored cookie with the same name or else being appended.
    /// </summary>
    private void UpdateCookies(RestResponse response)
    {
        if (response.Headers.All(h => h.Name != "Set-Cookie"))
        {
            return;
        }

        if (_cookies == null)
        {
            _cookies = response.Cookies!.ToList();
            return;
        }

        foreach (var cookie in response.Cookies!.Where(c => _cookies.All(oC => oC.Value != c.Value)).ToList())
        {
            var oldCookie = _cookies.FirstOrDefault(c => c.Name == cookie.Name);
            if (oldCookie != null)
            {
                oldCookie.Value = cookie.Value;
            }
            else
            {
                _cookies.Add(cookie);
            }
        }
    }
}
