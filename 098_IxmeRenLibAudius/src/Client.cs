/*
 * Wraps the music API for one logged-in user. Login must run first: it stores the user id, then
 * fills Name and Wallet from the full user lookup, and every other public call reads that
 * UserInfo. Requests go through ApiAction, which joins the endpoint to the fixed root from
 * RequestBuilder. Playlists are gathered in two rounds, first resolving each permalink and then
 * fetching each playlist's tracks, and TasksHandler runs each round.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Audius.Api;
using IxmeRen.Lib.Audius.Api.FavoriteApi;
using IxmeRen.Lib.Audius.Api.PlaylistApi;
using IxmeRen.Lib.Audius.Api.TrackApi;
using IxmeRen.Lib.Audius.Exceptions;
using IxmeRen.Lib.Audius.Helper;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Json;
using IxmeRen.Shared.Tasks;
using IxmeRen.Shared.SharedAbstractions.Extensions;

namespace IxmeRen.Lib.Audius;

public class Client
{
    private readonly RequestBuilder _requestBuilder = new();

    /// <summary>
    /// Its callback passes each exception it receives to the shared logger.
    /// </summary>
    private readonly TasksHandler _tasksHandler = new(e => IxmeRenLogger.Logger.LogException(e));

    public Api.UserInfo UserInfo { get; private set; }

    public async Task Login(AudiusCredentials credentials)
    {
        // Must be set before GetFullUserInfo, which builds its endpoint from ApiUserId; First
        // throws if the lookup returns no users.
        UserInfo = new Api.UserInfo {ApiUserId = credentials.UserId};
        var user_data = (await GetFullUserInfo()).Data.First();
        UserInfo.Name = user_data.Name;
        UserInfo.Wallet = user_data.Wallet;
    }

    public async Task<List<Playlist>> GetJsonPlaylists()
    {
        // Needs the Wallet set by Login. Each account playlist's permalink gets its id appended,
        // if missing, before it is resolved.
        var permalinks = (await GetAccountByWallet(UserInfo.Wallet)).AccountData.Playlists
            .Select(PermalinkHandler.GetFullPermalink);
        return await GetPlaylistsWithTracksByPermalinks(permalinks);
    }

    public async Task<List<Track>> GetPlaylistTracks(string playlistId)
    {
        Tracks_response result = await ApiAction<Tracks_response>("/v1/playlists/" + playlistId + "/tracks");
        return result.Tracks;
    }

    public async Task<List<Track>> GetFavoriteTracks()
    {
        var Tracks = new List<Track>();
        // Fetches one track per favorite and awaits each in turn, so the result keeps the order of
        // the favorites.
        foreach (Favorite favorite in (await ApiAction<Favorites_response>("/v1/users/" + UserInfo.ApiUserId + "/favorites")).Data)
        {
            Tracks.Add(await GetTrack(favorite.FavoriteItemId));
        }

        return Tracks;
    }

    public async Task<Track> GetTrack(string trackId)
    {
        Track_response result = await ApiAction<Track_response>("/v1/tracks/" + trackId);
        return result.Track;
    }

    public async Task<List<Track>> GetFeed()
    {
        Tracks_response result = await ApiAction<Tracks_response>("/v1/tracks/trending");
        return result.Tracks;
    }

    public async Task<Playlist> GetReposts()
    {
        Playlist result = new Playlist
        {
            Title = "Reposted tracks"
        };
        foreach (Reports item in (await ApiAction<Reposts_response>("/v1/users/" + UserInfo.ApiUserId + "/reposts")).Reposts)
        {
            // Item is an untyped object. Its string form is parsed again as a Playlist or a Track,
            // and items of any other type are skipped.
            if (item.Type.Equals("playlists"))
            {
                Playlist playlist = JsonSerializer.Deserialize<Playlist>(item.Item.ToString());
                // A reposted playlist adds all of its tracks to the flat list instead of appearing
                // as a playlist.
                List<Track> playlistTracks = await GetPlaylistTracks(playlist.Id);
                result.Tracks.AddRange(playlistTracks);
            }
            else if (item.Type.Equals("track"))
            {
                result.Tracks.Add(JsonSerializer.Deserialize<Track>(item.Item.ToString()));
            }
        }

        return result;
    }

    public async Task<string> GetProfilePicture()
    {
        UsersResponse fullUserInfo = await GetFullUserInfo();
        return fullUserInfo.Data.First().ProfilePicture.X150;
    }

    public void LogOut()
    {
        UserInfo = null;
    }

    private Task<UsersResponse> GetFullUserInfo()
    {
        return ApiAction<UsersResponse>("/v1/full/users/" + UserInfo.ApiUserId + "?user_ud=" + UserInfo.ApiUserId);
    }

    private Task<AccountResponse> GetAccountByWallet(string wallet)
    {
        return ApiAction<AccountResponse>("/users/account?wallet=" + wallet);
    }

    private async Task<List<Playlist>> GetPlaylistsWithTracksByPermalinks(IEnumerable<string> permalinks)
    {
        // Select is lazy, so the resolve tasks are created only when HandleTasks enumerates them.
        IEnumerable<Task<Playlist>> playlistTasks = permalinks.Select(GetPlaylistByPermalink);
        var handleTasks = await _tasksHandler.HandleTasks(playlistTasks);
        // In the second round, each resolved playlist gets its Tracks replaced with the fetched
        // list.
        IEnumerable<Task<Playlist>> mappingTasks = handleTasks.Select(async (Playlist playlist) =>
        {
            playlist.Tracks = await GetPlaylistTracks(playlist.Id);
            return playlist;
        });
        var playlists = await _tasksHandler.HandleTasks(mappingTasks);

        return playlists.ToList();
    }

    private async Task<Playlist> GetPlaylistByPermalink(string permalink)
    {
        var processedPermalink = PermalinkHandler.ProcessPermalink(permalink);
        
        PlaylistResponse result =
            await RestSharpRequest.ApiActionAsync<PlaylistResponse>(
                _requestBuilder.BuildRequest("/v1/resolve?url=" + processedPermalink).RequestPrepare());
        if (result.Playlists.IsNullOrEmpty())
        {
            // Carries the unprocessed permalink so it can be reported with the exception.
            throw new PermalinkException("Permalink " + permalink + " is invalid", permalink);
        }

        // When the resolve returns several playlists, only the first is used.
        return result.Playlists.First();
    }

    private async Task<T> ApiAction<T>(string endpoint)
    {
        return await RestSharpRequest.ApiActionAsync<T>(_requestBuilder.BuildRequest(endpoint)
            .RequestPrepare());
    }

    private string GetUserHandle(string handle, string handle_lc)
    {
        if (handle == null && handle_lc == null)
        {
            return string.Empty;
        }

        // Prefers the lower-case handle when it is non-empty. For example, handle Abc with
        // handle_lc abc gives abc, while an empty handle_lc gives handle, which may be null.
        return !string.IsNullOrEmpty(handle_lc) ? handle_lc : handle;
    }
}
