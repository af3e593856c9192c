using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models;

/// <summary>
/// A playlist as the service details it: its id and the version that changes to it must name.
/// </summary>
public class DetailedPlaylist
{
    [JsonProperty("pandoraId")] public string Id { get; set; }

    [JsonProperty("version")] public long PlaylistVersion { get; set; }

    [JsonProperty("name")] public string Name { get; set; }
}
