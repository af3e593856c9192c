/*
 * Turns a search phrase or a site address into a Playlist of songs for a movie, show or game. A
 * phrase goes through the search service, whose first hit supplies a type and a path slug; an
 * address is split into the same kind of slug. The slug is then fetched from the site's frontend
 * API. Movies and games take one request each, while shows take a walk over their seasons with
 * each episode's songs fetched in parallel. Every fetch uses the shared client in WebClients under
 * a retry policy.
 */
using IxmeRen.Lib.TuneFind.Models;
using IxmeRen.Lib.TuneFind.Utils;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.TuneFind.Models.ResponseModels;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using IxmeRen.Shared.Tasks;
using IxmeRen.Shared.Sentry;
using Newtonsoft.Json;
using Polly;
using Polly.Retry;
using RestSharp;

namespace IxmeRen.Lib.TuneFind;

public static class TuneFindParser
{
    #region Properties

    /// <summary>
    /// Sent as query parameters on the search request.
    /// </summary>
    private static readonly Dictionary<string, string> SearchQueryParameters = new()
    {
        { "x-algolia-application-id", "YOUR_ALGOLIA_APP_ID" },
        { "x-algolia-api-key", "YOUR_ALGOLIA_API_KEY" }
    };

    private static readonly TasksHandler TasksHandler = new(e => IxmeRenLogger.Logger.LogException(e));
    private const int RequestRetryCount = 2;

    private static readonly Uri SearchApiUrl =
        new("https://your-algolia-app-id-dsn.algolia.net/1/indexes/tunefind-prod/query");

    /// <summary>
    /// Retries only on JsonReaderException, up to RequestRetryCount times, so one call makes at
    /// most three attempts; any other exception propagates at once.
    /// </summary>
    private static readonly AsyncRetryPolicy RetryJsonPolicy =
        Policy.Handle<JsonReaderException>().RetryAsync(RequestRetryCount);

    #endregion Properties

    #region Get Playlist

    /// <summary>
    /// Resolves the phrase to a slug first, then dispatches on its type to the matching fetch
    /// method.
    /// </summary>
    public static async Task<Playlist?> GetVideoPlaylistBySearchCriteria(string criteria)
    {
        var criteriaSlug = await GetVideoSlugBySearchCriteria(criteria);

        switch (criteriaSlug.Type)
        {
            case VideoType.Movie:
                return await GetMoviePlaylist(criteriaSlug.TitleSlug);
            case VideoType.Show:
                return await GetShowPlaylist(criteriaSlug.TitleSlug);
            case VideoType.Game:
                return await GetGamePlaylist(criteriaSlug.TitleSlug);
            default:
                throw new VideoNotFoundException($"Could not found a video {criteria}", criteria);
        }
    }

    /// <summary>
    /// POSTs the search body and takes the first hit. If there are no hits, or the hit type is not
    /// movie, show or game, it throws VideoNotFoundException naming the criteria.
    /// </summary>
    private static async Task<VideoSlug> GetVideoSlugBySearchCriteria(string criteria)
    {
        var request = new RestRequest(SearchApiUrl, Method.Post)
            .WithQueryParameters(SearchQueryParameters)
            .WithJsonBody(new SearchRequestParameters(criteria.RemoveSpecialCharacters()));

        var response = await RetryJsonPolicy.ExecuteAsync(()=> RestSharpRequest.ApiActionAsync<SearchResponse>(request, WebClients.Client));

        var firstHit = response.Hits.FirstOrDefault();

        if (firstHit == null)
        {
            throw new VideoNotFoundException($"Could not found a video {criteria}", criteria);
        }

        var videoType = firstHit.Type;
        // The hit's url is used as the slug unchanged; the fetch methods put it directly after
        // "api/frontend".
        string? titleSlug = firstHit.Url;

        switch (videoType)
        {
            case "movie":
                return new VideoSlug(titleSlug, VideoType.Movie);
            case "show":
                return new VideoSlug(titleSlug, VideoType.Show);
            case "game":
                return new VideoSlug(titleSlug, VideoType.Game);
            default:
                throw new VideoNotFoundException($"Could not found a video {criteria}", criteria);
        }
    }

    /// <summary>
    /// Seasons are fetched one after another, numbered from 1 up to the length of the Seasons
    /// array. Within a season, all episodes are fetched in parallel.
    /// </summary>
    public static async Task<Playlist?> GetShowPlaylist(string slug)
    {
        var showUrl = Uris.BaseUri.Append("api/frontend" + slug);
        var showData = await RetryJsonPolicy.ExecuteAsync(() =>
            RestSharpRequest.ApiActionAsync<ShowResponse>(new RestRequest(showUrl), WebClients.Client));

        var result = new Playlist()
        {
            Title = showData.Show.Name,
            ImageLink = showData.Show.Image.Src,
        };
        var seasonsCount = showData.Seasons.Length;

        for (var i = 1; i <= seasonsCount; i++)
        {
            // With three entries in Seasons, this requests season/1, season/2 and season/3 under
            // the show path, each asking only for the episodes field.
            var seasonUrl = showUrl.Append($"season/{i}").SetParameter("fields", "episodes");

            var seasonData = await RetryJsonPolicy.ExecuteAsync(()=> RestSharpRequest.ApiActionAsync<ShowSeasonResponse>(new RestRequest(seasonUrl), WebClients.Client));

            var songsTasks = seasonData.Episodes.Select(x => GetEpisodeTracks(x.Id)).ToList();

            // SelectMany flattens the per-episode song lists into one sequence for the season.
            var tracks = (await TasksHandler.HandleTasks(songsTasks)).SelectMany(x => x);

            result.AllTracks.AddRange(tracks);
        }

        // Distinct compares songs with their default equality comparer and keeps the first
        // occurrence of each.
        result.AllTracks = result.AllTracks.Distinct().ToList();

        return result;
    }

    /// <summary>
    /// One request returns the movie with its song events; the songs are unwrapped in reply order,
    /// with no duplicate removal, unlike shows.
    /// </summary>
    public static async Task<Playlist?> GetMoviePlaylist(string slug)
    {
        var movieUrl = Uris.BaseUri.Append("api/frontend" + slug).SetParameter("fields", "song-events");

        var movieResponse = await RetryJsonPolicy.ExecuteAsync(() =>
            RestSharpRequest.ApiActionAsync<MovieResponse>(new RestRequest(movieUrl), WebClients.Client));

        var movie = movieResponse.Movie;

        return new Playlist()
        {
            Title = movie.Name,
            ImageLink = movie.Image.Src,
            AllTracks = movieResponse.SongEvents.Select(item => item.Song).ToList()
        };
    }

    /// <summary>
    /// Follows the same flow as GetMoviePlaylist, but reads a GameResponse, whose game field shares
    /// Movie's shape.
    /// </summary>
    public static async Task<Playlist?> GetGamePlaylist(string slug)
    {
        var gameUrl = Uris.BaseUri.Append("api/frontend" + slug).SetParameter("fields", "song-events");

        var gamesResponse = await RetryJsonPolicy.ExecuteAsync(() =>
            RestSharpRequest.ApiActionAsync<GameResponse>(new RestRequest(gameUrl), WebClients.Client));

        var game = gamesResponse.Game;

        return new Playlist()
        {
            Title = game.Name,
            ImageLink = game.Image.Src,
            AllTracks = gamesResponse.SongEvents.Select(item => item.Song).ToList()
        };
    }


    /// <summary>
    /// Used once per episode by GetShowPlaylist; it asks only for song events and unwraps the song
    /// from each event.
    /// </summary>
    private static async Task<List<Song>> GetEpisodeTracks(int id)
    {
        var requestUrl = Uris.BaseUri.Append($"api/frontend/episode/{id}").SetParameter("fields", "song-events");

        var responseObject = await RetryJsonPolicy.ExecuteAsync(() =>
            RestSharpRequest.ApiActionAsync<EpisodeResponse>(new RestRequest(requestUrl), WebClients.Client));

        return responseObject.Episode.SongEvents.Select(item => item.Song).ToList();
    }

    #endregion Get Playlist

    public static async Task<Playlist?> GetTuneFindPlaylistAsync(string url)
    {
        var uri = new Uri(url);

        // With fewer than three segments there is no slug after the type, so control falls through
        // to the exception below.
        if (uri.Segments.Length >= 3)
        {
            switch (uri.Segments[1])
            {
                case "movie/":
                    {
                        return await GetMoviePlaylist(string.Join("", uri.Segments));
                    }

                case "show/":
                    {
                        return await GetShowPlaylist(string.Join("", uri.Segments));
                    }
                case "game/":
                    {
                        return await GetGamePlaylist(string.Join("", uri.Segments));
                    }

                default:
                    {
                        throw new VideoNotFoundException($"Could not found a video by url {url}", url);
                    }
            }
        }

        throw new VideoNotFoundException($"Could not found a video by url {url}", url);
    }

}
