/*
 * Wraps the YouTube Music artist calls: searching, subscribing and unsubscribing, reading one
 * artist's header, and listing the artists in the user's library. Every request goes through the
 * shared Request object and carries UserInfo. A library listing posts one browse request, finds
 * the music shelf, and parses its rows with Utils.ParseArtists. It may then resolve channel ids,
 * and it keeps following continuation tokens, adding each page to the same list until no token
 * remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Lib.YouTube.Core;
using IxmeRen.Lib.YouTube.Core.Models;
using IxmeRen.Lib.YouTube.Core.Models.Shared;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems.Base;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using IxmeRen.Lib.YoutubeMusic.Abstractions;
using IxmeRen.Lib.YoutubeMusic.ApiEndpoints.Base;
using IxmeRen.Lib.YoutubeMusic.Constants;
using IxmeRen.Lib.YoutubeMusic.Enum;
using IxmeRen.Lib.YoutubeMusic.Helper;
using IxmeRen.Lib.YoutubeMusic.Models;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using Newtonsoft.Json;
using RestSharp;

namespace IxmeRen.Lib.YoutubeMusic.ApiEndpoints;

/// <summary>
/// Request, UserInfo, SearchAnonymousAsync and ExecuteWithRequiredChannel are not declared here;
/// this class only shapes requests around them.
/// </summary>
public class ArtistEndpoint : LibraryEndpoint, IArtistEndpoint
{
    public ArtistEndpoint(
        UserData userInfo,
        IUserEndPoint userEndPoint,
        Request request,
        Action<object> invokeOnFault)
        : base(userInfo, userEndPoint, request, invokeOnFault)
    {
    }

    public ArtistEndpoint()
    {
    }

    /// <summary>
    /// A null search result becomes an empty list. Cast throws if any returned item is not a
    /// YoutubeArtist.
    /// </summary>
    public async Task<IEnumerable<YoutubeArtist>> SearchArtistsAsync(string query)
        => (await SearchAnonymousAsync(query, AnonymousSearchFilterType.Artist).ConfigureAwait(false) is
               { } items
                ? items.Cast<YoutubeArtist>()
                : new List<YoutubeArtist>())
            .AsEnumerable();

    /// <summary>
    /// Unlike RemoveArtist, the subscribe post runs inside ExecuteWithRequiredChannel.
    /// </summary>
    public Task SubscribeArtistsAsync(IEnumerable<string> ids)
        => ExecuteWithRequiredChannel(() => Request.PostAsync(string.Concat(
                TextConstants.BaseUrl,
                "subscription/subscribe"),
            new SubscribeArtistsContext(ids),
            UserInfo,
            true));

    /// <summary>
    /// browseId picks which library collection is read; isYoutubeArtists is only passed through to
    /// Utils.ParseArtists.
    /// </summary>
    internal async Task<IEnumerable<YoutubeArtist>> GetArtistsInternal(string browseId, bool isYoutubeArtists)
    {
        var result = new List<YoutubeArtist>();

        var response = await Request.PostWithDeserializationToAsync<Temperatures>(string.Concat(TextConstants.BaseUrl,
                "browse"),
            new BrowseContext(browseId),
            UserInfo).ConfigureAwait(false);

        // Only the first tab is read, and a null anywhere along the chain leaves sections null.
        var sections =
            response?.Contents?.SingleColumnBrowseResultsRenderer?.Tabs
                ?.ElementAtOrDefault(0)?.TabRenderer?.Content?.SectionListRenderer?.Contents;

        // A shelf nested as the first entry of an item section wins; a top-level shelf is the
        // fallback.
        var musicShelfRenderer =
            (sections?.FirstOrDefault(x => x?.ItemSectionRenderer != null)
                ?.ItemSectionRenderer?.Contents
                ?.ElementAtOrDefault(0)?.MusicShelfRenderer)
            ?? sections?.FirstOrDefault(x => x?.MusicShelfRenderer != null)?.MusicShelfRenderer;

        // Without a shelf, the result is an empty list and no continuation is followed.
        if (musicShelfRenderer == null) return result;

        result = Utils.ParseArtists(musicShelfRenderer.Contents
            .Select(x => x.MusicResponsiveListItemRenderer), isYoutubeArtists);

        // If even one id starts with 'U', every artist is re-fetched by its own browse request,
        // one after another, and its Id is replaced by the channel id from the subscribe button.
        if (result.Any(a => a.Id.StartsWith('U')))
        {
            foreach (var artist in result)
            {
                var re = await Request.PostWithDeserializationToAsync<ArtistResponse>(string.Concat(
                        TextConstants.BaseUrl,
                        "browse"),
                    new BrowseContext(artist.Id),
                    UserInfo);
                artist.Id = re.HeaderRenderer.HeaderRenderer.SubscriptionButton.SubscribeButtonRenderer.ChannelId;
            }
        }

        var token = musicShelfRenderer.Continuations
            ?.ElementAtOrDefault(0)?.NextContinuationData?.Continuation;

        // Each page's token replaces the previous one, so the loop ends on the first page that
        // returns a null or empty token.
        while (!string.IsNullOrEmpty(token))
        {
            // The same token is sent as both the ctoken and continuation query parameters.
            var tokenFirstending = $"&ctoken={token}&continuation={token}";
            var url = string.Concat(TextConstants.BaseUrl,
                "browse",
                $"?key=YOUR_API_KEY{tokenFirstending}");

            // Continuation pages post a plain BaseContext rather than a BrowseContext, with
            // appendAdditionalParams turned off.
            var continuationResponse = await Request.PostWithDeserializationToAsync<Temperatures>(url,
                new BaseContext("WEB_REMIX", "1.20230731.00.00"),
                UserInfo, appendAdditionalParams: false).ConfigureAwait(false);

            var continuationSections = continuationResponse?.ContinuationContents?.MusicShelfContinuation?.Contents;

            // A page without contents adds nothing, but its next token is still read below.
            if (continuationSections != null)
                result.AddRange(
                    Utils.ParseArtists(
                        continuationSections
                            .Select(x => x.MusicResponsiveListItemRenderer),
                        isYoutubeArtists));

            token = continuationResponse?.ContinuationContents?.MusicShelfContinuation?.Continuations
                ?.ElementAtOrDefault(0)?.NextContinuationData?.Continuation;
        }

        return result;
    }

    public Task<IEnumerable<YoutubeArtist>> GetLibraryArtistsAsync() =>
        GetArtistsInternal("FEmusic_library_corpus_track_artists", false);

    public Task<IEnumerable<YoutubeArtist>> GetYoutubeArtistsAsync() =>
        GetArtistsInternal("FEmusic_library_corpus_artists", true);

    /// <summary>
    /// Reads only the header. Id stays as the browseId passed in, and the title, fan count and
    /// image come from the first run or thumbnail of each part.
    /// </summary>
    public async Task<YoutubeArtist> GetArtistById(string browseId)
    {
        var junklist = await Request.PostWithDeserializationToAsync<ArtistResponse>(string.Concat(
                TextConstants.BaseUrl,
                "browse"),
            new BrowseContext(browseId),
            UserInfo).ConfigureAwait(false);

        var artists = new YoutubeArtist
        {
            Id = browseId,
            Title = junklist?.HeaderRenderer?.HeaderRenderer?.Title?.Runs.First().Text,
            Fans = junklist?.HeaderRenderer?.HeaderRenderer?.SubscriptionButton
                ?.SubscribeButtonRenderer?.SubscriberCountText?.Runs?.First().Text,
            ImageUrl = junklist?.HeaderRenderer?.HeaderRenderer?.Thumbnail?.MusicThumbnailRenderer?.Thumbnail?
                .Thumbnails?.FirstOrDefault()?.Url?.ToString()
        };
        return artists;
    }

    /// <summary>
    /// Returns the unparsed browse response for the same collection that GetYoutubeArtistsAsync
    /// reads.
    /// </summary>
    public Task<Temperatures> GetResponce() => Request.PostWithDeserializationToAsync<Temperatures>(string.Concat(
            TextConstants.BaseUrl,
            "browse"),
        new BrowseContext("FEmusic_library_corpus_artists"),
        UserInfo);

    /// <summary>
    /// Posts the unsubscribe request directly, without the channel wrapper that
    /// SubscribeArtistsAsync uses.
    /// </summary>
    public async Task RemoveArtist(string Id) => await Request.PostAsync(string.Concat(
            TextConstants.BaseUrl,
            "subscription/unsubscribe"),
        new RemoveArtistContext(Id),
        UserInfo);
}
