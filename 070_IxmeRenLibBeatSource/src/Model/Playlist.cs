using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.BeatSource.Model;

/// <summary>
/// A playlist as the API returns it ("id", "name") or as the URL parser reads it from the page.
/// </summary>
public class Playlist
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("name")]
    public string Title { get; set; }

    [JsonProperty("description")]
    public string Description { get; set; }

    public string ImageLink { get; set; }

    /// <summary>
    /// Not part of the playlist's JSON: filled page by page from the playlist's tracks.
    /// </summary>
    [JsonIgnore]
    public List<Track> AllTracks { get; set; }
}
