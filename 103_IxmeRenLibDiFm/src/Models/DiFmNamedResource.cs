/*
 * Adds a JSON name to the id, used for artists, tags and playlists.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.DiFm.Models;

public class DiFmNamedResource : DiFmResource
{
    [JsonProperty("name")]
    public string Name { get; set; }
}
