/*
 * Wraps the Apple Music web API for one signed-in user: catalog and library reads, listening
 * statistics, searches, library additions and playlist creation. Each request is built here as a
 * URI plus parameter and header dictionaries. It is then handed to a GetJson, SendJson or
 * SendParameters call, either on a fresh helper object or on this class's private wrappers around
 * AppleMusicClientApi.ApiAction. Two header sets are shared statically: developer-token headers
 * built once from a JWT fetched during type initialization, and per-call copies that add the
 * user's MusicUserToken from the Token field. Token must therefore be assigned before any
 * user-scoped method runs. Library playlists longer than one page are completed by extra paged
 * track requests merged into the first response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.AppEnvironment.Helper;
using IxmeRen.Lib.Apple.Const;
using IxmeRen.Lib.Apple.Exceptions;
using IxmeRen.Lib.Apple.Extesnions;
using IxmeRen.Lib.Apple.Helpers;
using IxmeRen.Lib.Apple.Models;
using IxmeRen.Lib.Apple.Models.Stats;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.SharedAbstractions.Extensions;

namespace IxmeRen.Lib.Apple;

public class AppleUser : AppleMusicClient
{
    /// <summary>
    /// Query string that is already percent-encoded, so callers append it raw after a prefix ending
    /// in '?' or '&amp;'; it asks for tracks, catalog data, selected playlist fields and artist
    /// URLs in one response.
    /// </summary>
    private const string IncludeParameter =
        "include=tracks&include%5Blibrary-playlists%5D=catalog%2Ctracks&fields%5Bplaylists%5D=curatorName%2CplaylistType%2Cname%2Cartwork%2Curl&include%5Blibrary-songs%5D=catalog&extend=artistUrl";

    private const string LibraryPlaylistsUrl = "https://api.music.apple.com/v1/me/library/playlists/";

    /// <summary>
    /// Every user-scoped method reads Token.MusicUserToken, so calling one while this field is null
    /// throws a NullReferenceException.
    /// </summary>
    public IxmeRen.Lib.Apple.Models.AppleMusicUserToken Token;

    /// <summary>
    /// Yields either "?l=" plus the language tag or an empty string, for URLs where no further
    /// query parameters follow; it is recomputed on every access, so it follows later Storefront
    /// changes.
    /// </summary>
    private static string LanguageQueryOnlyParameter =>
        Storefront.EnglishLanguageOnly ? "?l=" + Storefront.LanguageTag : string.Empty;

    /// <summary>
    /// Always ends with '?' or '&amp;', so the caller can append more parameters directly:
    /// "?l=tag&amp;" when the language is forced, otherwise just "?".
    /// </summary>
    private static string LanguageQueryFirstParameter =>
        Storefront.EnglishLanguageOnly ? "?l=" + Storefront.LanguageTag + "&" : "?";

    private const string SearchLimit = "10";
    /// <summary>
    /// Doubles as the page size for library listings and as the step between paged track offsets.
    /// </summary>
    private const int GetLimit = 100;
    private const int MaxAddTracksToPlaylistPerRequest = 400;
    /// <summary>
    /// Static initializers run in textual order, so this blocking fetch finishes before
    /// RequestHeaders below reads Jwt; moving RequestHeaders above this line would embed a null
    /// token.
    /// </summary>
    internal static string Jwt = Task.Run(GetJwtToken).Result;

    /// <summary>
    /// Shared base that the header dictionaries below copy; they copy it rather than mutate it, so
    /// it is never changed after construction.
    /// </summary>
    private static readonly Dictionary<string, string> BaseRequestHeaders = new()
    {
        { "origin", "https://music.apple.com" }
    };

    /// <summary>
    /// Stays null until SetAccountStorefront completes.
    /// </summary>
    public string AccountStorefront { get; private set; }

    /// <summary>
    /// Developer-token headers only, with no user token, used for catalog reads and searches that
    /// need no user context.
    /// </summary>
    private static readonly Dictionary<string, string> RequestHeaders = new(BaseRequestHeaders)
    {
        { "authorization", $" Bearer {Jwt}" }
    };

    private static readonly Dictionary<string, string> PublicRequestHeaders = new(BaseRequestHeaders)
    {
        {
            "authorization",
            " Bearer <APPLE_WEB_PLAYER_TOKEN>"
        }
    };

    /// <summary>
    /// Returns the server-provided JWT when it passes validation, otherwise the embedded fallback
    /// when that validates. Any exception inside the try, including the one thrown when both tokens
    /// fail validation, ends in the catch, which returns the fallback string without validating it.
    /// </summary>
    private static async Task<string> GetJwtToken()
    {
        try
        {
            var apiRequest = RestSharpRequest.RequestPrepare(
                "https://ixmeren.com/files/AppleDevJwtToken.txt",
                RestSharp.Method.Get);
            var token = await RestSharpRequest.ApiActionRaw(apiRequest, IxmeRenServerClient.Client);
            var content = token.Content;
            if (content is not null && JwtStringExtensions.CheckTokenIsValid(content))
            {
                return content;
            }
            const string tempToken = "<APPLE_DEVELOPER_TOKEN>";
            if (JwtStringExtensions.CheckTokenIsValid(tempToken))
            {
                return tempToken;
            }
            throw new AppleJwtTokenException($"The Token from the server has expired");
        }
        catch
        {
            return "<APPLE_DEVELOPER_TOKEN>";
        }
    }

    /// <summary>
    /// Builds a new dictionary per call, so adding the user token never alters the shared
    /// RequestHeaders.
    /// </summary>
    private static Dictionary<string, string> GetAuthorizedAppleMusicRequestHeaders(string token) => new(RequestHeaders)
    {
        { "music-user-token", token }
    };

    /// <summary>
    /// Starts one GetLibraryPlaylist request per id concurrently, then flattens the Data of every
    /// non-null result into one playlist. Task.WhenAll keeps results in the order of ids. An empty
    /// list yields an empty Data list.
    /// </summary>
    public async Task<ApplePlayList> GetMultipleApplePlayList(List<string> ids)
    {
        var playlists = new ApplePlayList
        {
            Data = []
        };
        var requestPlaylistTasks = new List<Task<ApplePlayList>>();
        foreach (var playlistId in ids)
        {
            requestPlaylistTasks.Add(GetLibraryPlaylist(playlistId));
        }

        var requestPlaylistTasksRes = await Task.WhenAll(requestPlaylistTasks);

        playlists.Data.AddRange(requestPlaylistTasksRes.Where(x => x?.Data != null).SelectMany(x => x.Data));

        return playlists;
    }

    public Task<StatsTimePeriodsByMonths> GetStatsPeriodsByMonths()
    {
        // The year comes from DateTime.Now (local clock) and the language is fixed in the URL
        // rather than taken from Storefront.
        var endpoint = new Uri($"https://api.music.apple.com/v1/me/music-summaries/search?l=en-gb&year={DateTime.Now.Year}&period=month");
        return new GetApplePlayList().GetJson<StatsTimePeriodsByMonths>(endpoint, [], GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public Task<StatsResponse> GetTopSongsByYear(string year)
    {
        var endpoint = new Uri($"{Endpoints.TopItemsByYearEndpoint}{year}/view/top-songs{LanguageQueryFirstParameter}includeOnly=song");
        return new GetApplePlayList().GetJson<StatsResponse>(endpoint, [], GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public Task<StatsResponse> GetTopSongsByMonth(string month)
    {
        // The month string is appended after the current year and a hyphen, so the caller must
        // supply it in the form the endpoint path expects; the year is never taken from the caller
        // here.
        var endpoint = new Uri($"{Endpoints.TopItemsByMonthEndpoint}{DateTime.Now.Year}-{month}/view/top-songs-for-months{LanguageQueryFirstParameter}includeOnly=song");
        return new GetApplePlayList().GetJson<StatsResponse>(endpoint, [], GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public Task<StatsResponse> GetTopArtistsByYear(string year)
    {
        var endpoint = new Uri(Endpoints.TopItemsByYearEndpoint + year + "/view/top-artists" + LanguageQueryOnlyParameter);
        return new GetApplePlayList().GetJson<StatsResponse>(endpoint, [], GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public Task<StatsResponse> GetTopArtistsByMonth(string month)
    {
        var endpoint = new Uri($"{Endpoints.TopItemsByMonthEndpoint}{DateTime.Now.Year}-{month}/view/top-artists{LanguageQueryOnlyParameter}");
        return new GetApplePlayList().GetJson<StatsResponse>(endpoint, [], GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public Task<StatsResponse> GetTopAlbumsByYear(string year)
    {
        var endpoint = new Uri(Endpoints.TopItemsByYearEndpoint + year + "/view/top-albums" + LanguageQueryOnlyParameter);
        return new GetApplePlayList().GetJson<StatsResponse>(endpoint, [], GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public Task<StatsResponse> GetTopAlbumsByMonth(string month)
    {
        var endpoint = new Uri($"{Endpoints.TopItemsByMonthEndpoint}{DateTime.Now.Year}-{month}/view/top-albums{LanguageQueryOnlyParameter}");
        return new GetApplePlayList().GetJson<StatsResponse>(endpoint, [], GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    /// <summary>
    /// Fetches a library playlist with its first page of tracks, then fetches the rest when
    /// Meta.Total exceeds the tracks already received. It returns an empty ApplePlayList when the
    /// response or its Data is null.
    /// </summary>
    public async Task<ApplePlayList> GetFavoritePlayList(string id)
    {
        var queryInclude = LanguageQueryFirstParameter + IncludeParameter;
        var endpoint = Endpoints.LibraryPlaylistsEndpoint + "/" + id + queryInclude;
        var channel = await new GetApplePlayList().GetJson<ApplePlayList>(
            new Uri(endpoint),
            [],
            GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));

        var tracks = channel?.Data?.FirstOrDefault()?.Relationships?.Tracks;
        // No tracks relationship, or all tracks already present, means no extra paging is needed.
        if (tracks == null || tracks.Meta.Total == tracks.Data.Count)
        {
            return channel?.Data is null ? new ApplePlayList() : channel;
        }

        var offset = 0;
        // Example: Total 350 with 100 tracks received leaves 250, so pages = ceil(2.5) = 3.
        var pages = Math.Ceiling((tracks.Meta.Total - tracks.Data.Count) / 100.0);
        if (pages > 1)
        {
            var tasks = new List<Task<Tracks2>>();
            // `offset += GetLimit` evaluates to the updated value, so successive requests ask for
            // offsets 100, 200, 300; the requests run concurrently and WhenAll keeps their order
            // for the append.
            for (var i = 0; i < pages; i++)
            {
                tasks.Add(new GetApplePlayList().GetJson<Tracks2>(
                    new Uri($"{LibraryPlaylistsUrl}{id}/tracks{LanguageQueryFirstParameter}offset={offset += GetLimit}&{IncludeParameter}"),
                    [],
                    GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken)));
            }

            var res = await Task.WhenAll(tasks);

            // Pages that failed to deserialize or carry no Data are skipped silently, so the
            // merged list can hold fewer tracks than Meta.Total.
            tracks.Data.AddRange(res.Where(x => x?.Data != null).SelectMany(x => x.Data));
        }
        else
        {
            // With at most one page left, a single request at offset 100 is enough.
            var response = await new GetApplePlayList().GetJson<Tracks2>(
                new Uri($"{LibraryPlaylistsUrl}{id}/tracks{LanguageQueryFirstParameter}offset={offset += GetLimit}&{IncludeParameter}"),
                [],
                GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
            if (response?.Data != null)
            {
                tracks.Data.AddRange(response.Data);
            }
        }

        return channel?.Data is null ? new ApplePlayList() : channel;
    }

    public async Task<ApplePlayListDatum> GetPlaylistDetails(string playlistId)
    {
        var endpoint =
            $"https://api.music.apple.com/v1/catalog/{Storefront.CurrentStorefront}/playlists/{playlistId}?omit[resource]=autos&platform=android";
        // Uses developer-token headers only and the current catalog storefront; returns null when
        // Data is empty.
        var res = await GetJson<ApplePlayList>(new Uri(endpoint), [], RequestHeaders);

        return res.Data.FirstOrDefault();
    }

    /// <summary>
    /// Loads a catalog playlist, then follows the API's Next links to append every remaining track
    /// to the last playlist datum. Any failure while paging stops the loop and returns what was
    /// gathered so far, so the result may be partial.
    /// </summary>
    public async Task<ApplePlayList> GetPublicPlayList(string id)
    {
        var additionalFields = LanguageQueryFirstParameter;
        var qInclude = additionalFields + IncludeParameter;
        var parameters = new Dictionary<string, string>();
        var channel = await new GetApplePlayList().GetJson<ApplePlayList>(
            new Uri(Endpoints.CatalogPlaylistsEndpoint + "/" + id + qInclude),
            parameters, RequestHeaders);
        try
        {
            if (channel != null)
            {
                // Paging starts only when the first response already holds at least a full page
                // (100) of tracks.
                if (channel.Data.Sum(a => a.Relationships.Tracks.Data.Count) >= GetLimit)
                {
                    var nextUrl = channel.Data?.LastOrDefault()?.Relationships?.Tracks?.Next;
                    if (!string.IsNullOrWhiteSpace(nextUrl))
                    {
                        // The first follow-up request is built by hand at offset 100; later ones
                        // use the relative Next path returned by each page.
                        Uri uri =
                            new(Endpoints.CatalogPlaylistsEndpoint + "/" + id + "/tracks" + LanguageQueryFirstParameter +
                                "offset=100&extend=artistUrl");

                        while (true)
                        {
                            try
                            {
                                var page = await new GetApplePlayList().GetJson<Tracks2>(uri, parameters, RequestHeaders);
                                if (page is null)
                                {
                                    return channel;
                                }
                                // A page with null Data throws here and is caught below, which
                                // ends paging with the tracks collected so far.
                                channel.Data.LastOrDefault().Relationships.Tracks.Data.AddRange(page.Data ?? throw new InvalidOperationException());
                                if (!string.IsNullOrEmpty(page.Next))
                                {
                                    // Next is a path relative to the API host, so the host is
                                    // prefixed to form an absolute URI.
                                    uri = new Uri("https://api.music.apple.com" + page.Next);
                                }
                                else
                                {
                                    return channel;
                                }
                            }
                            catch (Exception)
                            {
                                return channel;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
            /* ignored */
        }

        // Also reached when the Sum above throws on a missing relationship; the unpaged channel is
        // returned then.
        return channel;
    }

    public async Task<AppleFeatured> GetFeaturedApplePlayList()
    {
        var endpoint = new Uri("https://portal.organicfruitapps.com/programming-guides/v2/us_en-us/featured-playlists.json");
        // Sent with no parameters and no headers at all.
        return await new GetApplePlayList().GetJson<AppleFeatured>(endpoint, [], []);
    }

    public async Task<List<ApplePlayListDatum>> GetPlaylistsByName(string name)
    {
        var storeFront = Storefront.CurrentStorefront;

        // The name is escaped so spaces and reserved characters survive in the term parameter;
        // results are capped at 20.
        var endpoint = new Uri($"https://api.music.apple.com/v1/catalog/{storeFront}/search?types=playlists&term={Uri.EscapeDataString(name)}&limit=20");
        var channel = await GetJson<SearchPlaylistsResultRoot>(endpoint, [], GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));

        // Throws a NullReferenceException if the response or any nested level is null.
        return channel.Results.Playlists.Data;
    }

    public Task<RecentlyAddedResponse> GetRecentlyAdded()
    {
        var endpoint = new Uri("https://api.music.apple.com/v1/me/library/recently-added?format[resources]=map&include[library-albums]=artists&limit=25");
        return new GetApplePlayList().GetJson<RecentlyAddedResponse>(endpoint, [], GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public Task<GroupingResponse> GetMusicGroups()
    {
        var endpoint = new Uri("https://amp-api-edge.music.apple.com/v1/editorial/ua/groupings/176842?format%5Bresources%5D=map&platform=web");
        // Starts from the web-player header set instead of RequestHeaders, then adds the user
        // token to that copy.
        var requestHeaders = new Dictionary<string, string>(PublicRequestHeaders)
        {
            { "music-user-token", Token.MusicUserToken }
        };

        return new GetApplePlayList().GetJson<GroupingResponse>(endpoint, [], requestHeaders);
    }

    public Task<AppleSongs> GetListeningHistory()
    {
        var include = LanguageQueryFirstParameter + "extend=artistUrl";
        var endpoint = new Uri(Endpoints.AppleUserEndpoint + "/recent/played/tracks" + include);
        return new GetApplePlayList().GetJson<AppleSongs>(endpoint, [], GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public async Task<ApplePlayList> GetAppleArtistAlbums(string id)
    {
        var additionalFields = LanguageQueryOnlyParameter;

        var endpoint = new Uri($"{Endpoints.LibraryArtistsEndpoint}/{id}/albums/{additionalFields}");
        return await new GetApplePlayList().GetJson<ApplePlayList>(endpoint, [], GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public async Task<ApplePlayList> GetAppleAlbums(string id)
    {
        var endpoint = new Uri(Endpoints.CatalogAlbumsEndpoint + "/" + id + LanguageQueryOnlyParameter);
        Dictionary<string, string> parameters = new()
        {
            { "include", "tracks" }
        };

        try
        {
            return await new GetApplePlayList().GetJson<ApplePlayList>(endpoint, parameters, GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
        }
        catch (AppleApiException ex)
        {
            // Only API errors whose message contains "not found" become AppleNotFoundError with
            // the original as inner exception; other errors are rethrown with their stack intact.
            if (ex.Message.Contains("not found"))
            {
                throw new AppleNotFoundError("Album by id " + id + " not found.", ex);
            }

            throw;
        }
    }

    public async Task<ApplePlayListDatum> GetFirstAppleAlbums(string id)
    {
        var album = await GetAppleAlbums(id);
        // First throws when the album response has an empty Data list.
        return album.Data.First();
    }

    public async Task<ApplePlayList> GetAppleUserAlbums(string id)
    {
        var additionalFields = LanguageQueryFirstParameter;

        var endpoint = new Uri(Endpoints.LibraryAlbumsEndpoint + "/" + id + additionalFields
                               + "include=tracks&include%5Blibrary-playlists%5D=catalog%2Ctracks&fields%5Bplaylists%5D=curatorName%2CplaylistType%2Cname%2Cartwork%2Curl&include%5Blibrary-songs%5D=catalog&fields%5Bsongs%5D=artistUrl");
        Dictionary<string, string> parameters = new();

        return await new GetApplePlayList().GetJson<ApplePlayList>(endpoint, parameters, GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public Task<Logout> Logout()
    {
        var endpoint = new Uri("https://play.itunes.apple.com/WebObjects/MZPlay.woa/wa/webPlayerLogout ");
        var parameters = new Dictionary<string, string>();

        return new Logout().SendParameters<Logout>(endpoint, parameters, GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public Task<GetPlaylist> CreatePlaylist(
        string resultKey,
        MRelationships l,
        string description = null)
    {
        var endpoint = new Uri(Endpoints.LibraryPlaylistsEndpoint);
        return new CreatePlayList(
                new MAttributes { Name = resultKey, Description = description ?? string.Empty }, l)
            .SendJson<GetPlaylist>(endpoint, GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    public Task<string> AddAlbums(IEnumerable<string> sids)
    {
        return AddItemsToLibrary(sids, "ids[albums]");
    }

    public Task<string> AddAlbum(string sid)
    {
        return AddAlbums([sid]);
    }

    public Task<string> AddTracksToLibrary(IEnumerable<string> sids)
    {
        return AddItemsToLibrary(sids, "ids[songs]");
    }

    public Task<string> AddTrackToLibrary(string sid)
    {
        return AddTracksToLibrary([sid]);
    }


    /// <summary>
    /// Sends the tracks in sequential chunks, with SplitList given the per-request cap of 400. A
    /// failing chunk is logged and the loop moves on, so this returns true even when some or all
    /// chunks failed.
    /// </summary>
    public async Task<bool> AddToPlaylist(string pid, List<MDatum> md)
    {
        Uri uri = new(Endpoints.LibraryPlaylistsEndpoint + "/" + pid + "/tracks");
        var payloads = md.SplitList(MaxAddTracksToPlaylistPerRequest);
        foreach (var payload in payloads)
        {
            try
            {
                await new AddToPlayList(payload)
                    .SendJson<bool>(uri,
                        GetAuthorizedAppleMusicRequestHeaders(
                            Token.MusicUserToken));
            }
            catch (Exception e)
            {
                IxmeRenLogger.Logger.LogException(e);
            }
        }

        return true;
    }

    public static Task<AppleSearchResult> SearchTrackOnStorefront(string title, string storefront)
    {
        return SearchItem(title, "songs", storefront);
    }

    /// <summary>
    /// Static, so it creates a throwaway AppleUser to reach the private GetJson; only
    /// developer-token headers are sent.
    /// </summary>
    public static Task<AppleSongs> GetTrack(string id)
    {
        var uri = new Uri(Endpoints.CatalogSongsEndpoint + "/" + id);
        return new AppleUser().GetJson<AppleSongs>(uri, [], RequestHeaders);
    }

    /// <summary>
    /// Must complete before AccountStorefront is read; First throws if the storefront list comes
    /// back empty.
    /// </summary>
    public async Task SetAccountStorefront()
    {
        var storeFront = await GetUserStorefront();
        AccountStorefront = storeFront.Data.First().Id;
    }

    public static Task<AppleSearchResult> SearchTrack(string title)
    {
        return SearchItem(title, "songs");
    }

    public static Task<AppleSearchResult> SearchAlbum(string title)
    {
        return SearchItem(title, "albums");
    }

    public static Task<AppleSearchResult> SearchArtist(string title)
    {
        return SearchItem(title, "artists");
    }

    /// <summary>
    /// Each library listing fetches one page of GetLimit items from the given offset; callers page
    /// by raising offset in steps of 100.
    /// </summary>
    public Task<ApplePlayListInfo> GetApplePlayListInfo(int offset = 0)
    {
        return GetItems<ApplePlayListInfo>(Endpoints.LibraryPlaylistsEndpoint, offset);
    }

    public Task<AppleSongs> GetApplePlaySongs(int offset = 0)
    {
        return GetItems<AppleSongs>(Endpoints.LibrarySongsEndpoint, offset);
    }

    public Task<AppleArtistsInfo> GetAppleArtistInfo(int offset = 0)
    {
        return GetItems<AppleArtistsInfo>(Endpoints.LibraryArtistsEndpoint, offset);
    }

    /// <summary>
    /// The endpoint already carries its own query, and offset and limit are passed separately as
    /// parameters to the request.
    /// </summary>
    public Task<AppleArtistsInfo> GetArtistById(string id, int offset = 0)
    {
        return GetItems<AppleArtistsInfo>(
            "https://api.music.apple.com/v1/me/library/artists/" + id +
            "/albums?includeOnly=catalog%2Cartists&format%5Bresources%5D=map", offset);
    }

    public Task<AppleAlbumInfo> GetAppleAlbumInfo(int offset = 0)
    {
        return GetItems<AppleAlbumInfo>(Endpoints.LibraryAlbumsEndpoint, offset);
    }

    public Task<Storefronts> GetUserStorefront(int offset = 0)
    {
        return GetItems<Storefronts>(Endpoints.AppleUserEndpoint + "/storefront", offset);
    }

    public Task<AppleSongs> GetLibraryMusicVideos(int offset = 0)
    {
        return GetItems<AppleSongs>(Endpoints.LibraryVideosEndpoint, offset);
    }

    /// <summary>
    /// Same paging scheme as GetFavoritePlayList, but the URL is built from LibraryPlaylistsUrl,
    /// which already ends in a slash. The result is never null, so GetMultipleApplePlayList can
    /// merge it directly.
    /// </summary>
    private async Task<ApplePlayList> GetLibraryPlaylist(string playlistId)
    {
        var queryInclude = LanguageQueryFirstParameter + IncludeParameter;
        var endpoint = LibraryPlaylistsUrl + playlistId + queryInclude;
        var playlist = await new GetApplePlayList().GetJson<ApplePlayList>(
            new Uri(endpoint),
            [],
            GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));

        var tracks = playlist?.Data?.FirstOrDefault()?.Relationships?.Tracks;
        if (tracks != null && tracks.Meta.Total != tracks.Data.Count)
        {
            var offset = 0;
            var pages = Math.Ceiling((tracks.Meta.Total - tracks.Data.Count) / 100.0);
            if (pages > 1)
            {
                var pageTasks = new List<Task<Tracks2>>();
                for (var page = 0; page < pages; page++)
                {
                    pageTasks.Add(new GetApplePlayList().GetJson<Tracks2>(
                        new Uri($"{LibraryPlaylistsUrl}{playlistId}/tracks{LanguageQueryFirstParameter}offset={offset += GetLimit}&{IncludeParameter}"),
                        [],
                        GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken)));
                }

                var pageResults = await Task.WhenAll(pageTasks);

                tracks.Data.AddRange(pageResults.Where(x => x?.Data != null).SelectMany(x => x.Data));
            }
            else
            {
                var nextPage = await new GetApplePlayList().GetJson<Tracks2>(
                    new Uri($"{LibraryPlaylistsUrl}{playlistId}/tracks{LanguageQueryFirstParameter}offset={offset += GetLimit}&{IncludeParameter}"),
                    [],
                    GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
                if (nextPage?.Data != null)
                {
                    tracks.Data.AddRange(nextPage.Data);
                }
            }
        }

        return playlist?.Data is null ? new ApplePlayList() : playlist;
    }

    /// <summary>
    /// Ids are joined with commas, so ["a","b"] becomes the single parameter value "a,b" under the
    /// given key, such as ids[songs]; an empty sequence sends an empty value.
    /// </summary>
    private Task<string> AddItemsToLibrary(IEnumerable<string> ids, string idParameter)
    {
        var id = string.Join(",", ids);
        var endpoint = new Uri(Endpoints.LibraryEndpoint);
        Dictionary<string, string> parameters = new()
        {
            { idParameter, id }
        };

        return new GetApplePlayList().SendParameters<string>(endpoint, parameters, GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    /// <summary>
    /// Chain of overloads: offset gets the default 100-item limit, both become string parameters,
    /// and the last overload attaches the user-token headers.
    /// </summary>
    private Task<T> GetItems<T>(string endpoint, int offset)
    {
        return GetItems<T>(endpoint, offset, GetLimit);
    }

    private Task<T> GetItems<T>(string endpoint, int offset, int limit)
    {
        Dictionary<string, string> parameters = new()
        {
            { "offset", offset.ToString() },
            { "limit", limit.ToString() }
        };

        return GetItems<T>(endpoint, parameters);
    }

    private Task<T> GetItems<T>(string endpoint, Dictionary<string, string> parameters)
    {
        var uri = new Uri(endpoint);
        // A new AppleUser is created only to call GetJson; the headers still come from this
        // instance's Token.
        return new AppleUser().GetJson<T>(uri, parameters, GetAuthorizedAppleMusicRequestHeaders(Token.MusicUserToken));
    }

    /// <summary>
    /// Searches the default catalog search endpoint for one resource type, with at most 10 results
    /// and developer-token headers only.
    /// </summary>
    private static Task<AppleSearchResult> SearchItem(string title, string type)
    {
        var uri = new Uri(Endpoints.CatalogSearchEndpoint);
        Dictionary<string, string> parameters = new()
        {
            { "term", title },
            { "types", type },
            { "limit", SearchLimit }
        };

        return new GetApplePlayList().GetJson<AppleSearchResult>(uri, parameters, RequestHeaders);
    }

    /// <summary>
    /// Same search, but the catalog path is built from the storefront the caller gives instead of
    /// the default endpoint.
    /// </summary>
    private static Task<AppleSearchResult> SearchItem(string title, string type, string storefront)
    {
        var uri = new Uri(Endpoints.AppleApiUrl + "/catalog/" + storefront + "/search");
        Dictionary<string, string> parameters = new()
        {
            { "term", title },
            { "types", type },
            { "limit", SearchLimit }
        };

        return new GetApplePlayList().GetJson<AppleSearchResult>(uri, parameters, RequestHeaders);
    }


    /// <summary>
    /// Passes this instance itself to ApiAction in place of a parameter dictionary, as a POST.
    /// </summary>
    private Task<T> SendJson<T>(Uri uri, Dictionary<string, string> sHeader)
    {
        return AppleMusicClientApi.ApiAction<T>(uri, RestSharp.Method.Post, this, sHeader);
    }

    private Task<T> SendParameters<T>(Uri uri, Dictionary<string, string> parameters, Dictionary<string, string> sHeader)
    {
        // POST with form-style parameters; differs from GetJson below in the HTTP method and in
        // the final flag passed to ApiAction.
        return AppleMusicClientApi.ApiAction<T>(uri, RestSharp.Method.Post, parameters, sHeader, true);
    }

    private Task<T> GetJson<T>(Uri uri, Dictionary<string, string> parameters, Dictionary<string, string> sHeader)
    {
        return AppleMusicClientApi.ApiAction<T>(uri, RestSharp.Method.Get, parameters, sHeader, false);
    }
}
