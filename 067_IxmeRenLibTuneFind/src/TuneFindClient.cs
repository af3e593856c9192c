/*
 * Reads a signed-in user's data from the site: favourite songs, and playlists for the movies and
 * shows the user follows. Every request here sends the cookie from the credentials and puts the
 * user name into the path. The profile request supplies the followed slugs, and each slug is
 * handed to TuneFindParser, whose own requests go out without that cookie. The resulting playlist
 * tasks are awaited together through the tasks handler.
 */
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.TuneFind.Models;
using IxmeRen.Lib.TuneFind.Utils;
using IxmeRen.Lib.TuneFind.Models.ResponseModels;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using IxmeRen.Shared.Tasks;
using IxmeRen.Shared.Sentry;
using RestSharp;

namespace IxmeRen.Lib.TuneFind;


public class TuneFindClient
{
    /// <summary>
    /// Built with a callback that logs exceptions through IxmeRenLogger; it awaits the per-title
    /// playlist tasks.
    /// </summary>
    private readonly TasksHandler _tasksHandler = new(e => IxmeRenLogger.Logger.LogException(e));
    private const int PageSize = 20;

    private TuneFindCreds Creds { get; }

    /// <summary>
    /// A new dictionary is built on each access, so every request picks up the current
    /// Creds.CookieString.
    /// </summary>
    private Dictionary<string, string> Headers=> new()
    {
        { "Cookie", Creds.CookieString },
    };

    public TuneFindClient(TuneFindCreds creds)
    {
        Creds = creds;
    }

    public async Task<List<Song>> GetFavouriteTracks()
    {
        var page = 1;
        var baseUrl = Uris.BaseUri.Append("api/frontend/user/" + Creds.UserName + "/favourite-songs");

        var result = new List<Song>();

        int maxPages;

        // The do-while sends at least one request, because maxPages is only known from the first
        // reply. With TotalPages 3, pages 1, 2 and 3 are fetched; then page becomes 4 and the loop
        // ends.
        do
        {
            var request = new RestRequest(baseUrl.SetParameter("page", page.ToString()).SetParameter("page-size", PageSize.ToString()))
                .AddHeaders(Headers);
            var responseObject = await RestSharpRequest.ApiActionAsync<FavoritesResponse>(request, WebClients.Client);
            maxPages = responseObject.TotalPages;
            page++;
            
            // Each favourite entry wraps a song event, which in turn wraps the song, so two
            // projections are needed to reach the songs.
            var songsEvents = responseObject.FavoriteTracks.Select(x => x.SongEvent).ToList();
            
            result.AddRange(songsEvents.Select(item => item.Song).ToList());
        } while (page <= maxPages);

        return result;
    }

    public async Task<List<Playlist>> GetMoviePlaylists()
    {
        // Fetches the profile first, then starts one GetMoviePlaylist task per followed movie slug
        // before awaiting them all together.
        var tasks = (await GetProfileResponse()).FollowingMovies.Select(x => TuneFindParser.GetMoviePlaylist(x.Slug)).ToList();

        return (await _tasksHandler.HandleTasks(tasks)).ToList();
    }
    
    public async Task<List<Playlist>> GetShowPlaylists()
    {
        var tasks = (await GetProfileResponse()).FollowingShows.Select(x => TuneFindParser.GetShowPlaylist(x.Slug)).ToList();

        return (await _tasksHandler.HandleTasks(tasks)).ToList();
    }

    /// <summary>
    /// Shared by both playlist methods; it returns the followed movie and show slugs for
    /// Creds.UserName.
    /// </summary>
    private async Task<ProfileResponse?> GetProfileResponse()
    {
        var request = new RestRequest(Uris.BaseUri.Append("api/frontend/profile/" + Creds.UserName))
            .AddHeaders(Headers);
        
        return await RestSharpRequest.ApiActionAsync<ProfileResponse>(request, WebClients.Client);
    }
}
