/*
 * Maps one page of the API's JSON. Next holds the following page's URL, and it is null on the last
 * page, which ends the parser's loop.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.XmPlaylist;

public class XmPlaylistPlaylistResponse
{
    [JsonProperty("next")]
    public string? Next { get; set; }

    [JsonProperty("count")]
    public int Count { get; set; }


    [JsonProperty("previous")]
    public string Previous { get; set; }

    [JsonProperty("results")]
    public List<XmPlaylistSong> Songs { get; set; }

    [JsonProperty("channel")]
    public XmPlaylistChannel Channel { get; set; }
}
