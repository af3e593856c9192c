using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using IxmeRen.Lib.YoutubeMusic.Constants;
using IxmeRen.Lib.YoutubeMusic.Enum;
using IxmeRen.Lib.YoutubeMusic.Models;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;

namespace IxmeRen.Lib.YoutubeMusic.Helper;

/// <summary>
/// Reads every track of a playlist page. The shelf stands in the single-column layout or in the
/// secondary contents of the two-column one; later pages come either as a shelf continuation or
/// as appended items, and the next token either in the shelf's continuations or in a trailing
/// continuation item.
/// </summary>
public static class PlaylistTracksReader
{
    public static async Task<List<YoutubeTrack>> ReadAsync(BaseContext firstPage,
        Func<string, object, Task<Temperatures>> post)
    {
        var url = TextConstants.BaseUrl + "browse";
        var page = await post(url, firstPage).ConfigureAwait(false);
        var shelf = FindShelf(page);
        if (shelf == null)
            return new List<YoutubeTrack>();

        var result = Parse(shelf.Contents?.Select(c => c?.MusicResponsiveListItemRenderer));
        var token = shelf.Continuations?.FirstOrDefault()?.NextContinuationData?.Continuation
                    ?? shelf.Contents?.LastOrDefault()?.ContinuationItemRenderer?.ContinuationEndpoint
                        ?.GetContinuationToken();

        while (!string.IsNullOrEmpty(token))
        {
            page = await post(url, new ContinuationContext(token)).ConfigureAwait(false);

            var shelfPage = page?.ContinuationContents?.MusicPlaylistShelfContinuation;
            var appended = page?.OnResponseReceivedActions?
                .SelectMany(a => a?.AppendContinuationItemsAction?.ContinuationItems
                                 ?? new List<YouTube.Core.Models.ResponseModels.YouTube.ContinuationItem>())
                .ToList() ?? new List<YouTube.Core.Models.ResponseModels.YouTube.ContinuationItem>();

            result.AddRange(Parse(shelfPage?.Contents?.Select(c => c?.MusicResponsiveListItemRenderer)));
            result.AddRange(Parse(appended.Select(c => c?.MusicResponsiveListItemRenderer)));

            token = shelfPage?.Continuations?.FirstOrDefault()?.NextContinuationData?.Continuation
                    ?? appended.LastOrDefault()?.ContinuationItemRenderer?.ContinuationEndpoint?.GetContinuationToken();
        }

        return result;
    }

    private static MusicPlaylistShelfRenderer? FindShelf(Temperatures? page)
    {
        var sections = page?.Contents?.SingleColumnBrowseResultsRenderer?.Tabs?.FirstOrDefault()?.TabRenderer
                           ?.Content?.SectionListRenderer?.Contents
                       ?? page?.Contents?.TwoColumnBrowseResultsRenderer?.SecondaryContents?.SectionListRenderer
                           ?.Contents;
        return sections?.FirstOrDefault(s => s?.MusicPlaylistShelfRenderer != null)?.MusicPlaylistShelfRenderer;
    }

    private static List<YoutubeTrack> Parse(IEnumerable<MusicResponsiveListItemRenderer?>? rows) =>
        (rows ?? Enumerable.Empty<MusicResponsiveListItemRenderer>())
        .Where(r => r != null)
        .Select(r => Utils.ParseTrack(r!, TrackType.YoutubeMusicTrack))
        .ToList();
}
