/*
 * Maps a playlist's JSON fields through Newtonsoft attributes. Counts and flags stay strings as
 * received.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.HearthisAt.Models;

public class Playlist
{
    [JsonProperty("id")] public string Id { get; set; }

    [JsonProperty("user_id")] public string UserId { get; set; }

    [JsonProperty("permalink")] public string Permalink { get; set; }

    [JsonProperty("title")] public string Title { get; set; }

    [JsonProperty("description")] public string Description { get; set; }

    [JsonProperty("privat")] public string Privat { get; set; }

    [JsonProperty("uri")] public string Uri { get; set; }

    [JsonProperty("permalink_url")] public string PermalinkUrl { get; set; }

    [JsonProperty("artwork_url")] public string ArtworkUrl { get; set; }

    [JsonProperty("track_count")] public string TrackCount { get; set; }

    [JsonProperty("user")] public User User { get; set; }

    /// <summary>
    /// Has no JSON name. GetPlaylistsAsync fills it with a separate request built from this
    /// playlist's Permalink.
    /// </summary>
    public List<Track> Tracks { get; set; }
}
