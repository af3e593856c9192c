/*
 * Maps a track's JSON fields through Newtonsoft attributes, with the uploader nested as a User.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.HearthisAt.Models;

public class Track
{
    /// <summary>
    /// Kept as a string, matching the string ids taken by the liking and playlist methods.
    /// </summary>
    [JsonProperty("id")] public string Id { get; set; }

    [JsonProperty("title")] public string Title { get; set; }

    [JsonProperty("description")] public string Description { get; set; }

    /// <summary>
    /// The only numeric field here. A missing duration deserializes to 0.
    /// </summary>
    [JsonProperty("duration")] public long Duration { get; set; }

    [JsonProperty("genre")] public string Genre { get; set; }
    
    [JsonProperty("user_id")] public string UserId { get; set; }

    [JsonProperty("permalink")] public string Permalink { get; set; }

    [JsonProperty("uri")] public string Uri { get; set; }

    [JsonProperty("permalink_url")] public string PermalinkUrl { get; set; }

    [JsonProperty("artwork_url")] public string ArtworkUrl { get; set; }

    [JsonProperty("user")] public User User { get; set; }
}
