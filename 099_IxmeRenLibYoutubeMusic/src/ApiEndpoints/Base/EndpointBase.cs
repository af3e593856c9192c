/*
 * Provides the shared search and start-page browsing that endpoint subclasses build on. Every
 * request goes through the injected Request object. Search responses have their nested renderer
 * trees flattened into one list of list-item renderers, and each renderer is then mapped to a
 * model by the Utils parser that matches the filter. Both search methods catch any exception, pass
 * it to InvokeOnFault and return an empty list. Start-page browsing catches nothing, follows
 * continuation tokens page by page, and throws if no carousel title matches.
 */
using IxmeRen.Lib.YouTube.Core;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems.Base;
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using IxmeRen.Lib.YouTube.Core.Models.Shared;
using IxmeRen.Lib.YoutubeMusic.Constants;
using IxmeRen.Lib.YoutubeMusic.Enum;
using IxmeRen.Lib.YoutubeMusic.Exceptions;
using IxmeRen.Lib.YoutubeMusic.Helper;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;

namespace IxmeRen.Lib.YoutubeMusic.ApiEndpoints.Base;

public class EndpointBase
{
    public UserData UserInfo { get; set; }
    /// <summary>
    /// Receives each exception caught in the search paths; when it is null those exceptions are
    /// dropped without notice.
    /// </summary>
    public Action<object> InvokeOnFault { get; set; }
    /// <summary>
    /// Get-only, so the only way to set it is through the three-argument constructor.
    /// </summary>
    protected Request Request { get; }

    public EndpointBase()
    {
    }

    public EndpointBase(UserData userInfo, Request request, Action<object> invokeOnFault = null)
    {
        UserInfo = userInfo;
        InvokeOnFault = invokeOnFault;
        Request = request;
    }

    /// <summary>
    /// Sends the user data with the request, unlike the anonymous variant. Because a failure
    /// returns an empty list, callers cannot tell a failed search from one with no results.
    /// </summary>
    protected async Task<IEnumerable<YoutubeModelItem>> SearchAuthorizedAsync(string query,
        AuthorizedSearchFilterType filter)
    {
        try
        {
            var response = await Request
                .PostWithDeserializationToAsync<SearchItemRootObject>(
                    $"{TextConstants.BaseUrl}{"search"}",
                    new SearchContext(query, Utils.AuthorizedFilterToStringToken(filter)), UserInfo, true, false).ConfigureAwait(false);

            return ParseAuthorizedSearchResponse(response, filter);
        }
        catch (Exception e)
        {
            InvokeOnFault?.Invoke(e);

            return new List<YoutubeModelItem>();
        }
    }

    /// <summary>
    /// Uses the Playlist filter when none is passed.
    /// </summary>
    protected async Task<IEnumerable<YoutubeModelItem>> SearchAnonymousAsync(string query,
        AnonymousSearchFilterType filter = AnonymousSearchFilterType.Playlist)
    {
        try
        {
            var response = await Request
                .AnonymousPostWithDeserializationToAsync<SearchItemRootObject>(
                    $"{TextConstants.BaseUrl}{"search"}",
                    new SearchContext(query, Utils.AnonymousFilterToStringToken(filter)), false).ConfigureAwait(false);

            return ParseAnonymousSearchResponse(response, filter);
        }
        catch (Exception e)
        {
            InvokeOnFault?.Invoke(e);

            return new List<YoutubeModelItem>();
        }
    }

    /// <summary>
    /// Returns one mapped entry for each extracted renderer, in the order they were extracted.
    /// </summary>
    private List<YoutubeModelItem> ParseAnonymousSearchResponse(SearchItemRootObject response,
        AnonymousSearchFilterType filter)
    {
        return ExtractSearchDataFromResponse(response)
            .Select(item => Utils.AnonymousParseSearchItems(item, filter)).ToList()!;
    }

    private List<YoutubeModelItem> ParseAuthorizedSearchResponse(SearchItemRootObject response,
        AuthorizedSearchFilterType filter)
    {
        return ExtractSearchDataFromResponse(response)
            .Select(item => Utils.AuthorizedParseSearchItems(item, filter)).ToList()!;
    }

    /// <summary>
    /// Handles two response layouts: a top-level section list, and the section list inside the tab
    /// whose Selected flag is true. Items from both layouts are appended to the result, top-level
    /// items first. Null entries are skipped at every level, so two shelves holding three and two
    /// item renderers give five results.
    /// </summary>
    private List<MusicResponsiveListItemRenderer> ExtractSearchDataFromResponse(SearchItemRootObject response)
    {
        var result = new List<MusicResponsiveListItemRenderer>();
        try
        {
            if (response is null) return result;
            if (response.Contents?.SectionListRenderer?.Contents != null)
            {
                var list = response.Contents.SectionListRenderer.Contents
                    .Where(x => x?.MusicShelfRenderer?.Contents != null)
                    .SelectMany(x => x.MusicShelfRenderer.Contents)
                    .Where(m => m?.MusicResponsiveListItemRenderer != null)
                    .Select(m => m.MusicResponsiveListItemRenderer);
                result.AddRange(list);
            }

            if (response.Contents?.TabbedSearchResultsRenderer == null) return result;
            // SingleOrDefault throws when more than one tab is marked selected. The catch below
            // then reports that exception and returns only the top-level items already collected.
            var secondsList = response.Contents?.TabbedSearchResultsRenderer.Tabs?
                .SingleOrDefault(x => x?.TabRenderer?.Selected == true)?.TabRenderer?.Content?.SectionListRenderer?
                .Contents?
                .Where(x => x?.MusicShelfRenderer?.Contents != null)
                .SelectMany(x => x.MusicShelfRenderer.Contents)
                .Where(m => m?.MusicResponsiveListItemRenderer != null)
                .Select(m => m.MusicResponsiveListItemRenderer);
            if (secondsList is not null)
                result.AddRange(secondsList);
            return result;
        }
        catch (Exception ex)
        {
            InvokeOnFault?.Invoke(ex);

            return result;
        }
    }


    /// <summary>
    /// Unlike the search methods, this lets request and parsing exceptions propagate to the caller.
    /// A title matches when it contains itemName as a case-sensitive substring.
    /// </summary>
    protected async Task<List<GridRendererItem>> GetStartPageItems(string itemName)
    {
        var response = await Request.AnonymousPostWithDeserializationToAsync<Temperatures>(
            $"{TextConstants.BaseUrl}{"browse"}",
            new BaseContext("WEB_REMIX", "1.20230731.00.00"), false).ConfigureAwait(false);

        // The first page keeps only the shelves that are carousels, taken from the first tab. If
        // that tab has no section contents, the list starts empty instead of throwing.
        var musicCarouselShelfRenderers = (response.Contents
            .SingleColumnBrowseResultsRenderer.Tabs
            .FirstOrDefault()?.TabRenderer.Content.SectionListRenderer.Contents ?? Enumerable.Empty<SectionListRendererContent>())
            .Where(c => c.MusicCarouselShelfRenderer != null).ToList();
        var continuation = string.Empty;
        do
        {
            // Read the next token before matching, so a match on this page returns without another
            // request. A continuation page holds its token in its section list continuation. The loop
            // ends once a page offers no token.
            continuation = ((response?.Contents?.SingleColumnBrowseResultsRenderer?.Tabs?.FirstOrDefault()
                ?.TabRenderer?.Content)?.SectionListRenderer ?? response?.ContinuationContents?.SectionListContinuation)?.Continuations?
                .FirstOrDefault(c => c.NextContinuationsData != null)?.NextContinuationsData.Continuation;

            // Uses the first title run that has text. The comparison with true makes a missing
            // header, title or run count as no match.
            var itemsInCarouselWithContainsQueryInName = musicCarouselShelfRenderers!.Where(c =>
                    c?.MusicCarouselShelfRenderer?.Header?.MusicCarouselShelfBasicHeaderRenderer?.Title?.Runs
                        .FirstOrDefault(r => r.Text != null)?.Text.Contains(itemName) == true)
                .Where(c => c.MusicCarouselShelfRenderer?.Contents != null)
                .SelectMany(c => c.MusicCarouselShelfRenderer.Contents).ToList();
            // Returns every item from all matching carousels on this page, not just the first
            // match.
            if (itemsInCarouselWithContainsQueryInName.Any())
                return itemsInCarouselWithContainsQueryInName;

            response = await Request.AnonymousPostWithDeserializationToAsync<Temperatures>(
                    $"{TextConstants.BaseUrl}{"browse"}?ctoken={continuation}&continuation={continuation}&type=next&key=YOUR_API_KEY",
                    new BaseContext("WEB_REMIX", "1.20230731.00.00"), false)
                .ConfigureAwait(false);

            // Continuation pages keep their shelves under ContinuationContents. A missing section
            // becomes an empty list, so the loop goes on to its token check instead of failing.
            musicCarouselShelfRenderers = (response?.ContinuationContents?.SectionListContinuation?.Contents
                ?? Enumerable.Empty<SectionListRendererContent>())
                .Where(c => c.MusicCarouselShelfRenderer != null).ToList();
        } while (!string.IsNullOrEmpty(continuation));

        // Reached only after the last page read offered no continuation token and no carousel on
        // any page matched.
        throw new MusicItemNotFoundException($"No item found on a start page");
    }
}
