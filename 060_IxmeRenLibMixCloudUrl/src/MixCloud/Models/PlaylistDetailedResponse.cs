/*
 * Maps the playlist details JSON to properties for Newtonsoft; Client puts the slug into the
 * playlist's request path, after the account's user name.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.MixCloud.Models;

/// <summary>
/// A playlist's details as "api.mixcloud.com/{user}/playlists/{slug}/" gives them.
/// </summary>
public class PlaylistDetailedResponse
{
    [JsonProperty("key")]
    public string Key { get; set; }

    [JsonProperty("url")]
    public string Url { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("slug")]
    public string Slug { get; set; }

    [JsonProperty("owner")]
    public User Owner { get; set; }
}
