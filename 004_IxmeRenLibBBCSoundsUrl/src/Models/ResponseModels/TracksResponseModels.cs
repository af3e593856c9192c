/*
 * Mirrors the JSON of the page's preloaded state down to each track's id and titles, mapping
 * lowercase keys through Newtonsoft attributes.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.BBCSoundsUrl.Models.ResponseModels;

public class TracksInfo
{
    [JsonProperty("tracklist")]
    public TrackList TrackList { get; set; }
}

public class TrackList
{
    [JsonProperty("tracks")]
    public IEnumerable<TrackData> Tracks { get; set; }
}

public class TrackData
{
    [JsonProperty("id")]
    public string Id { get; set; }
    [JsonProperty("titles")]
    public Titles Titles { get; set; }
}

public class Titles
{
    /// <summary>
    /// The artist is the primary title and the track name is the secondary one.
    /// </summary>
    [JsonProperty("primary")] 
    public string TrackArtist { get; set; }
    
    [JsonProperty("secondary")] 
    public string TrackName { get; set; }
}
