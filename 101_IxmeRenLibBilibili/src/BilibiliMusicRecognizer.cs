/*
 * Looks up the background music of one video page in two steps: an entrance request by video and
 * page id yields a music id, then a detail request fetches that music. Detail tasks are cached per
 * music id, so pages sharing a track trigger one detail request per recognizer instance.
 */
using System.Collections.Concurrent;
using IxmeRen.Lib.Bilibili.ResponseModels;

namespace IxmeRen.Lib.Bilibili;

class BilibiliMusicRecognizer
{
    private const string BgmEntranceApi = "https://api.bilibili.com/x/copyright-music-publicity/bgm/entrance";
    private const string BgmDetailApi = "https://api.bilibili.com/x/copyright-music-publicity/bgm/detail";

    private readonly ConcurrentDictionary<string, Task<BilibiliMusicDetail?>> _details = new();

    public async Task<BilibiliMusicDetail?> RecognizeAsync(long videoId, long pageId)
    {
        var data = await GetDataAsync<BilibiliBgmEntranceData>(
            $"{BgmEntranceApi}?aid={videoId}&cid={pageId}");

        var musicId = data?.MusicInfo?.MusicId;
        if (string.IsNullOrEmpty(musicId))
            return null;

        // The stored task is shared, so a failed or null detail result is also reused for every
        // later page with the same music id.
        return await _details.GetOrAdd(
            musicId,
            static id => GetDataAsync<BilibiliMusicDetail>(
                BgmDetailApi + "?music_id=" + id));
    }

    private static async Task<TData?> GetDataAsync<TData>(string url)
        where TData : class
    {
        var response = await BilibiliRequestExecutor
            .GetAsync<BilibiliResponse<TData>>(url);

        // Any non-zero code is treated like missing data and gives null instead of throwing.
        return response.Code == 0 ? response.Data : null;
    }
}
