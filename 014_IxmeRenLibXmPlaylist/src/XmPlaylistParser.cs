/*
 * Fetches every page of a channel's playlist from the xmplaylist.com API and merges them into one
 * playlist. The input URL's path is reused under the API root, and each response's Next link is
 * followed until it is null. Title and creator come from the first page, while songs from all
 * pages are appended in order.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RestSharp;

namespace IxmeRen.Lib.XmPlaylist;

public static class XmPlaylistParser
{
    public static async Task<XmPlaylistPlaylist?> Parse(string path)
    {
        var str = new Uri(path).AbsolutePath;
        var timestamplast = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeSeconds();
        // Appending "000" to the Unix seconds makes milliseconds, so 1234 seconds gives
        // last=1234000.
        var url = "https://xmplaylist.com/api" + str + $"?last={timestamplast}000";

        XmPlaylistPlaylist? playlist = null;

        var options = new RestClientOptions
        {
            MaxTimeout = -1,
        };
        var client = new RestClient(options);

        while (true)
        {
            var request = new RestRequest(url);

            var response = await client.ExecuteAsync(request);

            var jsonresponse = JsonConvert.DeserializeObject<XmPlaylistPlaylistResponse>(response.Content);

            // Only the first response sets the title and creator, because later pages leave
            // playlist non-null.
            playlist ??= new XmPlaylistPlaylist
            {
                Title = jsonresponse.Channel.Name,
                Creator = jsonresponse.Channel.Creator,
            };

            playlist.Songs ??= new List<XmPlaylistSong>();
            playlist.Songs.AddRange(jsonresponse.Songs);

            //end reached: the last page's songs are kept too
            if (jsonresponse.Next == null)
            {
                break;
            }

            // Next is a full URL and replaces the built one.
            url = jsonresponse.Next;
        }

        return playlist;
    }
}
