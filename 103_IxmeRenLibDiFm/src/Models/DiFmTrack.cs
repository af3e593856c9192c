/*
 * Track details mapped from JSON, reached through DiFmTrackResponse.Track in the liked-tracks and
 * listen-history queries.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.DiFm.Models;

public class DiFmTrack : DiFmResource
{
    [JsonProperty("length")]
    public int Length { get; set; }

    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("display_title")]
    public string DisplayTitle { get; set; }

    [JsonProperty("display_artist")]
    public string DisplayArtist { get; set; }

    /// <summary>
    /// Here the JSON "track" key holds a string, unlike DiFmTrackResponse, where the same key holds
    /// a whole DiFmTrack object.
    /// </summary>
    [JsonProperty("track")]
    public string Track { get; set; }

    [JsonProperty("mix")]
    public bool Mix { get; set; }

    [JsonProperty("artists")]
    public DiFmNamedResource[] Artists { get; set; }

    [JsonProperty("isrc")]
    public string Isrc { get; set; }

    [JsonProperty("details_url")]
    public string Url { get; set; }

    [JsonProperty("images")]
    public ImageVariations ImageVariations { get; set; }

    /// <summary>
    /// Single artist object, read separately from the Artists array.
    /// </summary>
    [JsonProperty("artist")]
    public DiFmNamedResource Artist { get; set; }
}
