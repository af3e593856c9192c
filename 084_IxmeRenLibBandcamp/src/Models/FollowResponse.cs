/*
 * Reads the crumb value sent back for a follow or collect post.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Bandcamp.Models;

internal class FollowResponse
{
    [JsonProperty("crumb")]
    public string Crumb { get; set; }
}
