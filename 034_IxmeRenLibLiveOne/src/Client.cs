/*
 * Wraps a music service's web API so a caller can read a user's playlists, albums, bookmarked
 * artists and favourite tracks, search the catalog, and add playlists, stations and track ratings.
 * AuthorizeAsync must run first: it checks the token against the user policy endpoint, then stores
 * the token, the profile and a cookie header that every later request shares through one
 * RestClient. GetUserContentUniversal loads the library tree into a cache that GetAlbums,
 * GetArtists, SendAlbum and SendArtist read, so one of GetPlaylists, SendAlbum or SendArtist must
 * have filled it first. All requests go through MakeRequestAsync and are parsed as XML or JSON by
 * the Receive helpers.
 */
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using IxmeRen.Helper.LiveOne;
using IxmeRen.Lib.LiveOne.Model;
using IxmeRen.Lib.LiveOne.Model.RequestModels;
using IxmeRen.Lib.LiveOne.Model.ResponseModels;
using IxmeRen.Shared.Json;
using RestSharp;

namespace IxmeRen.Lib.LiveOne;

public class Client
{
    private const string BaseSlackerUri = "https://slacker.livexlive.com";
    private const string SlackerDomain = "slacker.livexlive.com";
    private const string SlackerLiveOneUrl = "https://slacker.liveone.com";
    private const string SlackerBaseUri = "https://www.slacker.com";

    /// <summary>
    /// Set only by AuthorizeAsync; once set, GetAuthParams sends it instead of any token passed in.
    /// </summary>
    private string? _accessToken;
    private UserPolicyResponse? _userProfile;
    /// <summary>
    /// Library tree from the last GetUserContentUniversal call; null until that runs, so its
    /// readers need that call to have happened first.
    /// </summary>
    private RootTreeResponse? _userContentCache;

    /// <summary>
    /// One client for every request, so the cookie header added in AuthorizeAsync goes out on all
    /// later calls.
    /// </summary>
    private readonly RestClient _restClient;

    public Client()
    {
        // MaxTimeout is in milliseconds, so a request that takes more than 9 seconds fails.
        var options = new RestClientOptions
        {
            MaxTimeout = 9000
        };

        _restClient = new RestClient(options);
    }

    private string GetAuthorizationHeader()
    {
        var partnerKey = "YOUR_PARTNER_KEY";
        var secretKey = "YOUR_SECRET_KEY";
        var clientId = "YOUR_CLIENT_ID";

        var unixTime = DateTimeOffset.Now.ToUnixTimeSeconds().ToString();
        
        var credentialsHash = secretKey + partnerKey + $"|ki:{clientId}|si:1|ts:" + unixTime;
        var hash = GetSha1(credentialsHash);
        var newHeader = $"slackersite:{partnerKey}|ki:{clientId}|si:1|ts:{unixTime}|{hash}";

        var byteArray = Encoding.UTF8.GetBytes(newHeader);

        return $"Basic {Convert.ToBase64String(byteArray)}";
    }

    /// <summary>
    /// Hashes the ASCII bytes of the input and returns the 20-byte digest as 40 lowercase hex
    /// characters, two per byte via "x2".
    /// </summary>
    private string GetSha1(string value)
    {
        var data = Encoding.ASCII.GetBytes(value);

        using var sha1 = SHA1.Create();

        var hashData = sha1.ComputeHash(data);

        var hashStr = string.Empty;

        foreach (var s in hashData)
        {
            hashStr += s.ToString("x2");
        }

        return hashStr;
    }

    public async Task AuthorizeAsync(LiveOneCreds creds)
    {
        // Runs before _accessToken is set, so GetAuthParams uses this token rather than a stored
        // one.
        var userData = await GetUserDataByAccessToken(creds.User.AccessToken);
        // A non-numeric account id makes long.Parse throw rather than reach the check; an id of
        // zero or below, or a missing user, is rejected.
        if (long.Parse(userData.UserAccountId) <= 0 || userData.User == null)
        {
            throw new Exception("Wrong token");
        }

        _userProfile = userData;
        _accessToken = creds.User.AccessToken;
        _restClient.AddDefaultHeader("Cookie", creds.Cookies);
    }

    private Task<UserPolicyResponse> GetUserDataByAccessToken(string accessToken)
    {
        var param = GetAuthParams(accessToken);

        return ReceiveXml<UserPolicyResponse>($"{BaseSlackerUri}/wsv1/userpolicy"
            , Method.Get, param);
    }

    /// <summary>
    /// Returns a bearer header and a browser User-Agent header; the argument is used only while no
    /// token is stored.
    /// </summary>
    private RequestParameter[] GetAuthParams(string? accessToken = "")
    {
        if (_accessToken != null)
        {
            accessToken = _accessToken;
        }

        return new[]
        {
            new RequestParameter("Authorization", $"Bearer {accessToken}",
                ParameterType.HttpHeader),
            new RequestParameter("User-Agent",
                "Mozilla/5.0 (Windows NT 6.1; Win64; x64) " +
                "AppleWebKit/537.36 (KHTML, like Gecko) Chrome/86.0.4240.183 Safari/537.36 OPR/72.0.3815.320",
                ParameterType.HttpHeader)
        }.ToArray();
    }

    public bool IsAuthenticated()
    {
        return _accessToken != null || _accessToken?.Length == 0;
    }

    /// <summary>
    /// Needs AuthorizeAsync first because it reads _userProfile; the content call also refreshes
    /// _userContentCache for GetAlbums and GetArtists.
    /// </summary>
    public async Task<IEnumerable<Playlist>> GetPlaylists()
    {
        // Getting all user playlists
        // Map to our playlist model
        var userPlaylists = GetPlaylists(await GetUserContentUniversal(_userProfile.UserAccountId));

        // Load all information about playlists (Just list of songs are available)
        return await Task.WhenAll(userPlaylists.Select(playlist
            => LoadEntirePlaylist(playlist.Id)));
    }

    public async Task<RootTreeResponse> GetUserContentUniversal(string userId)
    {
        if (!IsAuthenticated() && _userProfile != null)
        {
            throw new Exception("Is not authenticated");
        }

        // The account id goes in the query string; the empty token argument is replaced by the
        // stored token once one exists.
        var param = new List<RequestParameter>
        {
            new("acctId", userId, ParameterType.GetOrPost)
        }.Concat(GetAuthParams("")).ToList();

        _userContentCache = await ReceiveXml<RootTreeResponse>("https://www.slacker.com/xslte/myContentTree",
            Method.Get,
            param);

        return _userContentCache;
    }

    /// <summary>
    /// Fetches one playlist's XML and turns it into the shared Playlist model with its full track
    /// list.
    /// </summary>
    private async Task<Playlist> LoadEntirePlaylist(string id)
    {
        if (!IsAuthenticated()
            || _userProfile == null)
        {
            throw new Exception("Is not authenticated");
        }

        // The rnd value is the current time in milliseconds from GetUnixTime, so each call builds
        // a different URL.
        var playlistUrl = $"{BaseSlackerUri}/wsv1/playlists/{_userProfile.UserAccountId}/{id}?territory=US&explicit=0&partner=SLACKER&" +
                          $"site=slacker&maxRelatedStations=10&rnd={GetUnixTime()}";

        var currentPlaylist = await ReceiveXml<PlaylistResponse>(playlistUrl, Method.Get, GetAuthParams(), null, id);

        // Tlen is a count of seconds; for example "245" becomes TimeSpan 0:04:05 and is written as
        // "00:04:05".
        var currentPlaylistTracks = currentPlaylist.Songs.Tracks.Select(i =>
            new Track()
            {
                Id = i.Id,
                Tid = i.Tid,
                Title = i.Title,
                Duration = new TimeSpan(0, 0, int.Parse(i.Tlen)).ToString("hh':'mm':'ss"),
                Artist = i.ArtistName,
                Album = i.AlbumName
            }).ToList();

        return new Playlist
        {
            Id = currentPlaylist.Playlistid,
            Title = currentPlaylist.Name,
            AllTracks = currentPlaylistTracks
        };
    }

    /// <summary>
    /// Reads albums from _userContentCache, then fetches each album's track list one after another,
    /// so N albums cost N requests.
    /// </summary>
    public async Task<IEnumerable<Album>> GetAlbums()
    {
        var userAlbumsCache = GetAlbums(_userContentCache);

        foreach (var album in userAlbumsCache)
        {
            var albumUrl = $"{BaseSlackerUri}/mixer/catalog/SLACKER/US/{_userProfile.UserAccountId}/albums/{album.Id}/full";

            var currentAlbumTracksResponse =
                await ReceiveJson<AlbumTracksResponse>(albumUrl, Method.Get, GetAuthParams());

            var currentAlbumTracks = currentAlbumTracksResponse.AllTracks.Select(i =>
                new Track
                {
                    Id = i.Id,
                    Title = i.Title,
                    Duration = new TimeSpan(0, 0, int.Parse(i.Duration)).ToString(@"hh\:mm\:ss"),
                    Artist = i.DataArtist.ArtistName
                }).ToList();

            // Fills the track list in place on the album objects that are then returned.
            album.AllTrack = currentAlbumTracks;
        }

        return userAlbumsCache;
    }

    /// <summary>
    /// Makes no request; it maps the cached "bookmarkedartists" stations and returns an empty list
    /// when that category or its stations are missing.
    /// </summary>
    public IEnumerable<Artist> GetArtists()
    {
        var result = new List<Artist>();

        var artistCategory = _userContentCache.Category.FirstOrDefault(x => x.Sid == "bookmarkedartists");

        if (artistCategory?.Station != null)
        {
            foreach (var station in artistCategory.Station)
            {
                result.Add(new Artist
                {
                    Id = station.Bookmarked,
                    ArtistName = station.Name
                });
            }
        }

        return result;
    }

    /// <summary>
    /// Makes one request for the favourites list, then one details request per track, because the
    /// duration comes only from the details.
    /// </summary>
    public async Task<IEnumerable<Track>> GetTracks()
    {
        var favourite = "https://slacker.livexlive.com/wsv1/favorites/"
                        + _userProfile.UserAccountId;

        var currentResult =
            await ReceiveXml<TracksFavoriteResponse>(favourite, Method.Get, GetAuthParams());

        var tracks = new List<Track>();

        foreach (var track in currentResult.Tracks)
        {
            var details = await GetSongDetails(track.Id, track.Tid);

            tracks.Add(new Track
            {
                Id = track.Id,
                Artist = track.ArtistName,
                Title = track.Title,
                Album = track.AlbumName,
                Duration = new TimeSpan(0, 0, int.Parse(details.Track.Duration)).ToString(@"mm\:ss")
            });
        }

        return tracks;
    }

    /// <summary>
    /// Both ids are needed: the song id goes in the path and the track id in the query string.
    /// </summary>
    private Task<DataTrackFavoriteResponse> GetSongDetails(string songId, string trackId)
    {
        var detailsUri = $"{BaseSlackerUri}/mixer/catalog/SLACKER/US/{_userProfile.UserAccountId}/songs/" +
                         $"{songId}/full?trackId={trackId}";

        return ReceiveJson<DataTrackFavoriteResponse>(detailsUri, Method.Get, GetAuthParams());
    }

    /// <summary>
    /// The current millisecond timestamp is used as the new playlist's id, both in the URL and in
    /// the playlistid attribute, so the two match.
    /// </summary>
    public async Task CreatePlaylist(string title, List<AddTrackToPlaylistModel> idModels)
    {
        var param = GetAuthParams();

        var unixTime = GetUnixTime();
        var url = $"{SlackerLiveOneUrl}/wsv1/playlists/{_userProfile.UserAccountId}/{unixTime}";

        // The title passes through SecurityElement.Escape so quotes and angle brackets cannot
        // break the XML; lmtime uses the "R" RFC 1123 format in UTC.
        var xmlBody = $"<Playlist playlistid='playlists/{_userProfile.UserAccountId}/{unixTime}" +
                      $"' name='{SecurityElement.Escape(title)}'" +
                      $" image='' lmtime='{DateTime.UtcNow:R}'>" +
                      $"<description></description><songs>{GetTracksToPlayList(idModels)}</songs></Playlist>";

        await ReceiveXml<dynamic>(url, Method.Put, param, xmlBody);
    }

    /// <summary>
    /// Joins one song element per model; for an empty list it returns null, which the interpolation
    /// in CreatePlaylist writes as nothing, giving an empty songs element.
    /// </summary>
    private string GetTracksToPlayList(List<AddTrackToPlaylistModel> tracksId)
    {
        string? xmlBody = null;

        foreach (var track in tracksId)
        {
            xmlBody += $"<song id='{track.Id}' pid='' tid='{track.TId}'></song>";
        }

        return xmlBody;
    }

    /// <summary>
    /// Returns milliseconds since the Unix epoch: 621355968000000000 is the tick count of
    /// 1970-01-01 UTC, and 10000 ticks make one millisecond, so a UTC time one second after the
    /// epoch gives 1000.
    /// </summary>
    private long GetUnixTime()
    {
        var yourDate = DateTime.Now;

        yourDate = yourDate.ToUniversalTime();

        return (yourDate.Ticks - 621355968000000000) / 10000;
    }

    /// <summary>
    /// Returns an empty list, not null, when the search gives nothing or no results.
    /// </summary>
    public async Task<List<Track>> SearchTrack(string query)
    {
        var result = await PerformSearchUniversal(SearchOptions.Song, query);
        var trackRes = new List<Track>();

        if (result != null && result.Results?.Count > 0)
        {
            foreach (var res in result.Results)
            {
                trackRes.Add(new Track
                {
                    Id = res.Id.ToString(),
                    Artist = res.ArtistName,
                    Album = res.AlbumName,
                    Title = res.Name,
                    Tid = res.TrackId.ToString()
                });
            }
        }

        return trackRes;
    }

    /// <summary>
    /// maxResults defaults to 1, so each public search asks the service for a single match.
    /// </summary>
    private Task<Root?> PerformSearchUniversal(SearchOptions option, string query, int maxResults = 1)
    {
        var parameters = new[]
        {
            new RequestParameter("maxResults", maxResults, ParameterType.GetOrPost),
            new RequestParameter("searchFor", EnumToString(option), ParameterType.GetOrPost),
            new RequestParameter("query", query, ParameterType.GetOrPost),
        };

        return ReceiveJson<Root>($"{SlackerBaseUri}/search/quicksearch", Method.Get, parameters);
    }

    /// <summary>
    /// Maps the enum to the searchFor value the service expects; a value outside the three cases
    /// gives null.
    /// </summary>
    private string? EnumToString(SearchOptions option)
    {
        string? result = null;

        switch (option)
        {
            case SearchOptions.Album:
                result = "album";
                break;
            case SearchOptions.Artist:
                result = "artist";
                break;
            case SearchOptions.Song:
                result = "song";
                break;
            default:
                break;
        }

        return result;
    }

    /// <summary>
    /// Unlike SearchTrack this can return null when the search or its result list is null.
    /// </summary>
    public async Task<IEnumerable<Artist>?> SearchArtist(string query)
    {
        var result = await PerformSearchUniversal(SearchOptions.Artist, query);
        return result?.Results?.Select(i => new Artist
        {
            Id = i.Id.ToString(),
            ArtistName = i.ArtistName
        });
    }
    
    public async Task<IEnumerable<Album>> SearchAlbum(string query)
    {
        var result = await PerformSearchUniversal(SearchOptions.Album, query);
        return result?.Results?.Select(i => new Album
        {
            Id = i.Id.ToString(),
            Name = i.Name,
            ArtistName = i.ArtistName
        });
    }
    
    /// <summary>
    /// Resolves the album to a station id, appends that station to the end of the library order,
    /// then reloads the library cache.
    /// </summary>
    public async Task SendAlbum(string albumId)
    {
        var param = GetAuthParams();

        var urlForGettingSid = $"https://slacker.livexlive.com/wsv1/stationbuilder?albumid={albumId}&site=LIVEXLIVE";
        var sidResult = await ReceiveXml<DataForCreateAlbum>(urlForGettingSid, Method.Get, param);

        var url = $"https://slacker.livexlive.com/wsv1/stationordering/{_userProfile.UserAccountId}";

        // Count albums, artists and stations in library
        var countElementsInLibrary =
            (_userContentCache.Category.Where(i => i.Sid == "bookmarkedalbums").FirstOrDefault()?.Count ?? 0) +
            (_userContentCache.Category.Where(i => i.Sid == "bookmarkedartists").FirstOrDefault()?.Count ?? 0) +
            (_userContentCache.Category.Where(i => i.Sid == "bookmarkedstations").FirstOrDefault()?.Count ?? 0);

        var xmlBody = $"<StationOrder><Order id='{countElementsInLibrary + 1}' sid='{sidResult.Sid}'/></StationOrder>";

        await ReceiveXml<dynamic>(url, Method.Put, param, xmlBody);

        // Reloading keeps the cached counts current, so a following SendAlbum or SendArtist uses
        // the next position.
        _userContentCache = await GetUserContentUniversal(_userProfile.UserAccountId);
    }

    /// <summary>
    /// Same flow as SendAlbum, except the station builder is queried by artist id.
    /// </summary>
    public async Task SendArtist(string artistId)
    {
        var param = GetAuthParams();

        var urlForGettingSid = $"https://slacker.livexlive.com/wsv1/stationbuilder?artistid={artistId}&site=LIVEXLIVE";
        var sidResult = await ReceiveXml<DataForCreateAlbum>(urlForGettingSid, Method.Get, param);

        var url = $"https://slacker.livexlive.com/wsv1/stationordering/{_userProfile.UserAccountId}";

        // Count albums, artists and stations in library
        var countElementsInLibrary =
            (_userContentCache.Category.Where(i => i.Sid == "bookmarkedalbums").FirstOrDefault()?.Count ?? 0) +
            (_userContentCache.Category.Where(i => i.Sid == "bookmarkedartists").FirstOrDefault()?.Count ?? 0) +
            (_userContentCache.Category.Where(i => i.Sid == "bookmarkedstations").FirstOrDefault()?.Count ?? 0);

        var xmlBody = $"<StationOrder><Order id='{countElementsInLibrary + 1}' sid='{sidResult.Sid}'/></StationOrder>";

        await ReceiveXml<dynamic>(url, Method.Put, param, xmlBody);

        _userContentCache = await GetUserContentUniversal(_userProfile.UserAccountId);
    }

    /// <summary>
    /// Rates the track 100 through the ratings endpoint; the details call gives the pid that the
    /// rating needs.
    /// </summary>
    public async Task SendTrack(string tidTrack, string idTrack)
    {
        var trackData = await GetSongDetails(idTrack, tidTrack);
        var parameter = GetAuthParams();
        var uri = $"https://slacker.livexlive.com/wsv1/ratings/{_userProfile.UserAccountId}";

        // The sid uses the timestamp in seconds and ctime the timestamp in milliseconds; each
        // comes from its own GetUnixTime call.
        var xmlBody = $"<Request acct='{_userProfile.UserAccountId}'>" +
                      $"<TrackRating pid='{trackData.Track.Pid}' rating='100' sid='stations/{_userProfile.UserAccountId}/" +
                      $"{GetUnixTime() / 1000}' ctime='{GetUnixTime()}'/></Request>";

        await ReceiveXml<dynamic>(uri, Method.Put, parameter, xmlBody);
    }

    /// <summary>
    /// Builds one RestSharp request from the given parameters and optional raw body; a null
    /// parameter list is allowed.
    /// </summary>
    public async Task<RestResponse> MakeRequestAsync(string uri, Method method,
        IEnumerable<RequestParameter> parameters, object? body = null)
    {
        var currentRequest = new RestRequest(uri, method);

        if (parameters != null)
        {
            foreach (var param in parameters)
            {
                currentRequest.AddParameter(param.Name, param.Value, param.Type, true);
            }
        }

        if (body != null)
        {
            // An empty name with ParameterType.RequestBody sends the object as the raw body, as
            // used for the XML strings of the PUT calls.
            currentRequest.AddParameter("", body, ParameterType.RequestBody, true);
        }

        var response = await _restClient.ExecuteAsync(currentRequest);

        // A 200 or 500 status returns the response; any other status throws with the status and
        // body in the message.
        var isSuccessResponse = response.StatusCode == HttpStatusCode.OK ||
                                response.StatusCode == HttpStatusCode.InternalServerError;

        if (isSuccessResponse)
        {
            return response;
        }

        throw new Exception($"Request failed {response.StatusCode} {response.Content}");
    }

    /// <summary>
    /// Parses the body with the shared JSON helper; HTTP failures come from MakeRequestAsync before
    /// any parsing happens.
    /// </summary>
    public async Task<T> ReceiveJson<T>(string uri, Method method, IEnumerable<RequestParameter> parameters)
    {
        var receivedAnswer = await MakeRequestAsync(uri, method, parameters);
        return JsonSerializer.Deserialize<T>(receivedAnswer.Content);
    }

    public async Task<T> ReceiveXml<T>(string uri, Method method, IEnumerable<RequestParameter> parameters,
        object? body = null, string id = "")
    {
        RestResponse response;

        if (body != null)
        {
            response = await MakeRequestAsync(uri, method, parameters, body);
        }
        else
        {
            response = await MakeRequestAsync(uri, method, parameters);
        }

        // PUT responses are not parsed; callers pass dynamic as T, so casting a plain object
        // succeeds.
        if (method == Method.Put)
        {
            return (T) new object();
        }

        // XmlSerializer maps the body onto T using T's XML attributes; a body that does not match
        // throws InvalidOperationException.
        using var reader = new StringReader(response.Content);
        var serializer = new XmlSerializer(typeof(T));

        return (T) serializer.Deserialize(reader);
    }

    /// <summary>
    /// Maps cached "bookmarkedalbums" stations to albums, taking the id as the last '/' segment of
    /// the station type, so "a/b/123" gives "123".
    /// </summary>
    private List<Album> GetAlbums(RootTreeResponse tree)
    {
        var albumsCategoryResponse =
            tree.Category.FirstOrDefault(x => x.Sid == "bookmarkedalbums");

        var result = new List<Album>();
        if (albumsCategoryResponse?.Station == null)
        {
            return result;
        }

        foreach (var station in albumsCategoryResponse.Station)
        {
            result.Add(new Album
            {
                ArtistName = station.Artistname,
                Id = station.Type.Split('/').Last(),
                Name = station.Name,
            });
        }

        return result;
    }

    /// <summary>
    /// Maps "customplaylists" stations to playlists with no tracks yet; LoadEntirePlaylist fills
    /// the tracks later.
    /// </summary>
    private List<Playlist> GetPlaylists(RootTreeResponse tree)
    {
        var userPlaylists = new List<Playlist>();

        var playlistResponse =
            tree.Category.FirstOrDefault(x => x.Sid == "customplaylists");

        if (playlistResponse?.Station == null)
            return userPlaylists;

        foreach (var station in playlistResponse.Station)
        {
            userPlaylists.Add(
                new Playlist
                {
                    Title = station.Name,
                    Id = station.Id.Remove(0, station.Id.LastIndexOf('/') + 1),
                });
        }

        return userPlaylists;
    }

    /// <summary>
    /// Chooses what PerformSearchUniversal searches for; EnumToString turns each value into its
    /// query string.
    /// </summary>
    private enum SearchOptions
    {
        Artist,
        Album,
        Song
    }
}
