using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.LetrasMusBr.Models.Track;
using RestSharp;
using IxmeRen.Shared.Json;
using IxmeRen.Shared.Json.Validation;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Sentry.Extensions;

namespace IxmeRen.Lib.LetrasMusBr.Endpoints;

/// <summary>
/// Track Endpoint
/// </summary>
public class TrackEndpoint : BaseEndpoint
{
    /// <inheritdoc cref="BaseEndpoint"/>
    public TrackEndpoint(Models.User.User user, RestClient restClient) 
        : base(user, restClient) { }
    
    /// <summary>
    /// Searches for tracks by keyword
    /// </summary>
    /// <param name="searchTerm">Search keyword</param>
    /// <returns>Found songs</returns>
    public async Task<List<SearchTrack>> SearchTrackAsync(string searchTerm)
    {
        // The search term is placed in the query string escaped, and the response is requested
        // through a callback named LetrasSug.
        var content = (await RestSharpRequest.ApiActionRaw(
            new(Data.Endpoints.SearchTrackUrl + Uri.EscapeDataString(searchTerm) + @"&wt=json&callback=LetrasSug"),
            RestClient)).Content;

        string json = "";

        // Content can be wrapped in the callback or fail the check; on failure json stays empty
        // and an empty list comes back.
        if (!JsonValidator.TryValidateSingle(content, out json))
        {
            IxmeRenLogger.Logger.LogEvent(
                Shared.Sentry.SentryEventBuilder.Build("Error receiving tracks from the service")
                    .WithAdditionalInfo("Response content", content)
                );
        }

        // Entries with SongId 0 are dropped because they cannot be added to a playlist by id.
        return JsonSerializer.Deserialize<SearchTracksResponse>(json)?.Response?.Docs
            .Where(song => song.SongId != 0)
            .ToList() ?? new List<SearchTrack>();
    }
}
