/*
 * Playlist as returned by the followed-playlists query, mapped from JSON by Newtonsoft, with its
 * id and name inherited from its base classes.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.DiFm.Models;

public class DiFmPlaylist : DiFmNamedResource
{
    [JsonProperty("slug")]
    public string Slug { get; set; }

    [JsonProperty("description")]
    public string Description { get; set; }

    [JsonProperty("images")]
    public ImageVariations ImageVariations { get; set; }

    [JsonProperty("tags")]
    public DiFmNamedResource[] Tags { get; set; }

    [JsonProperty("following")]
    public bool Following { get; set; }

    [JsonProperty("track_count")]
    public int TrackCount { get; set; }

    [JsonProperty("play_count")]
    public int PlayCount { get; set; }

    [JsonProperty("follow_count")]
    public int FollowCount { get; set; }

    /// <summary>
    /// Length is read as an int while Duration stays the raw JSON string; no conversion between the
    /// two happens here.
    /// </summary>
    [JsonProperty("length")]
    public int Length { get; set; }

    [JsonProperty("duration")]
    public string Duration { get; set; }

    [JsonProperty("popularity")]
    public double Popularity { get; set; }
}
