/*
 * Maps each entry of a page's results, with the track's title and artists nested under Details.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Lib.XmPlaylist;

public class XmPlaylistSong
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("track")]
    public XmPlaylistSongDetails? Details { get; set; }
}

public class XmPlaylistSongDetails
{
    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("artists")]
    public List<string> Artists { get; set; }

    /// <summary>
    /// Joins the artists with a comma and no space, so ["A", "B"] gives "A,B".
    /// </summary>
    public string FullArtistString => string.Join(',', Artists);
}
