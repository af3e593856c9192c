/*
 * Turns a Bilibili list page into a single playlist. The page HTML is fetched, and the JSON after
 * the initial-state marker is validated and deserialized. List metadata is checked, and every
 * video of the list is paged in through the resource API. Each video page is paired with its
 * owning video, music recognition runs concurrently once per distinct page, and each pair is
 * mapped to a song. Rejections, missing data and 404 responses surface as WrongUrlException.
 */
using System.Net;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Bilibili.ResponseModels;
using IxmeRen.Shared.Json;
using IxmeRen.Shared.Json.Validation;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Tasks;
using Newtonsoft.Json;
using JsonSerializer = IxmeRen.Shared.Json.JsonSerializer;

namespace IxmeRen.Lib.Bilibili;

public static class BilibiliParser
{
    private const string StateVariable = "window.__INITIAL_STATE__=";

    private const string ResourceListApi
        = "https://api.bilibili.com/x/v2/medialist/resource/list";

    private const int ResourcePageSize = 20;

    /// <summary>
    /// Exceptions from recognition tasks go to this callback, which logs them with an empty
    /// message.
    /// </summary>
    private static readonly TasksHandler TasksHandler
        = new(static e => IxmeRenLogger.Logger.LogException(e, ""));

    public static async Task<List<BilibiliPlaylist>> ParseAsync(string path)
    {
        var state = await GetInitialStateAsync(path);

        // A non-empty rejection reason is checked before the list info, because a rejected list
        // may carry no info at all.
        if (state.ListError?.Reason is { Length: > 0 } reason)
            throw new WrongUrlException("Bilibili rejected the list: " + reason, path);

        var listInfo = state.MediaListInfo;
        if (listInfo?.Title is not { Length: > 0 })
            throw new WrongUrlException("Failed to find mediaListInfo in "
                + StateVariable, path);

        if (state.Playlist is not { Id: { Length: > 0 } } listKey)
            throw new WrongUrlException("Failed to find playlist id in "
                + StateVariable, path);

        var resources = await GetResourcesAsync(listKey, path);

        // If the list has no cover of its own, the first video's cover is used, and the cover
        // stays null for an empty list.
        var cover = string.IsNullOrEmpty(listInfo.Cover)
            ? resources.FirstOrDefault()?.Cover
            : listInfo.Cover;

        // Videos whose Pages is null contribute no tracks. A video with three pages contributes
        // three pairs.
        var pages = resources.SelectMany(static resource => resource.Pages ?? [],
                static (resource, page) => (resource, page))
            .ToList();

        var music = await RecognizeMusicAsync(pages);

        return
        [
            new BilibiliPlaylist
            {
                Id          = listKey.Id,
                Title       = listInfo.Title,
                Artist      = listInfo.Upper?.Name,
                Description = listInfo.Intro,
                ImageLink   = cover.ToHttps(),
                AllTracks   = pages.Select(x => MapSong(x.page, x.resource,
                        music.GetValueOrDefault(x.page.Id)))
                    .ToList(),
            }
        ];
    }

    private static async Task<BilibiliInitialState> GetInitialStateAsync(string path)
    {
        string html;
        try
        {
            html = await BilibiliRequestExecutor.GetAsync(path);
        }
        catch (FailedHttpRequestException e)
            when (e.StatusCode == HttpStatusCode.NotFound)
        {
            throw new WrongUrlException(
                $"Bilibili answered {(int) e.StatusCode} for the list page", path);
        }

        var index = html.IndexOf(StateVariable, StringComparison.Ordinal);

        string json;
        // The index check runs first so a missing marker never reaches the slice. The validator's
        // output, not the raw slice, is what gets deserialized.
        if (index < 0 || !JsonValidator.TryValidateSingle(
                html[index..], out json!))
            throw new WrongUrlException("Failed to read "
                + StateVariable + " out of the page", path);

        return JsonSerializer.Deserialize<BilibiliInitialState>(json);
    }

    private static async Task<List<BilibiliResource>> GetResourcesAsync(
        BilibiliListKey listKey, string path)
    {
        var resources = new List<BilibiliResource>();

        while (true)
        {
            // The last resource collected so far is the cursor. On the first call it is null, so
            // oid and otype are sent empty. For 45 videos with a page size of 20, the loop fetches
            // 20, 20 and then 5.
            var data = await GetResourcePageAsync(listKey, resources.LastOrDefault(), path);

            resources.AddRange(data.MediaList ?? []);

            // The empty-page check also ends the loop when HasMore stays true but no items arrive,
            // since the cursor would not move.
            if (!data.HasMore
                || data.MediaList is not { Count: > 0 })
                break;
        }

        return resources;
    }

    private static async Task<BilibiliResourceListData> GetResourcePageAsync(
        BilibiliListKey listKey, BilibiliResource? cursor, string path)
    {
        var url = ResourceListApi
            + $"?type={listKey.Type}&biz_id={listKey.Id}"
            + $"&oid={cursor?.Id}&otype={cursor?.Type}"
            + $"&ps={ResourcePageSize}&with_current=false";

        var response = await BilibiliRequestExecutor
            .GetAsync<BilibiliResponse<BilibiliResourceListData>>(url);

        if (response.Code != 0 || response.Data is null)
            throw new WrongUrlException($"Failed to get videos of list {listKey.Id} from "
                + ResourceListApi + ": " + response.Message, path);

        return response.Data;
    }

    private static async Task<Dictionary<long, BilibiliMusicDetail?>>
        RecognizeMusicAsync(
            List<(BilibiliResource resource, BilibiliPage page)> pages)
    {
        var recognizer = new BilibiliMusicRecognizer();

        // Pages are deduplicated by id, so a page id that appears twice is recognized once, using
        // the video of its first pair.
        var tasks = pages.DistinctBy(static x => x.page.Id)
            .Select(async x =>
            {
                var pageId = x.page.Id;

                var music = await recognizer.RecognizeAsync(x.resource.Id, pageId);
                return (pageId, music);
            });

        // Only music with both a non-empty title and a non-empty original artist is kept. Any
        // other page id is absent from the dictionary.
        return (await TasksHandler.HandleTasks(tasks))
            .Where(static x => x.music is { MusicTitle.Length: > 0,
                                            OriginArtist.Length: > 0 })
            .ToDictionary(static x => x.pageId, static x => x.music);
    }

    private static BilibiliSong MapSong(BilibiliPage page, BilibiliResource resource,
        BilibiliMusicDetail? music)
    {
        var multiPart = resource.Pages?.Count > 1;

        // A recognized music title always wins. Otherwise a multi-page video uses the page title,
        // falling back to the video title, and a single-page video uses the video title. Trim
        // applies only to these fallback titles.
        return new BilibiliSong
        {
            Title = music?.MusicTitle
                ?? (multiPart ? page.Title ?? resource.Title : resource.Title)?.Trim(),
            Artist    = music?.OriginArtist,
            Album     = music?.Album,
            Duration  = TimeConverter.GetTimeFromS(page.Duration),
            ImageLink = resource.Cover.ToHttps(),
        };
    }
}
