using Newtonsoft.Json;

namespace IxmeRen.Lib.ListenBrainz;

/// <summary>
/// One track of a ListenBrainz (JSPF) playlist.
/// </summary>
public class ListenBrainzSong
{
    [JsonProperty("title")] public string? Title { get; set; }

    [JsonProperty("creator")] public string? Creator { get; set; }

    [JsonProperty("album")] public string? Album { get; set; }

    [JsonProperty("identifier")] public string? Identifier { get; set; }
}
