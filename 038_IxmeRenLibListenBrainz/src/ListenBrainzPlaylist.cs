/*
 * Playlist data read from the JSON keys "title", "creator" and "track"; any of them may stay null.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.ListenBrainz;

public class ListenBrainzPlaylist
{
    [JsonProperty("title")] public string? Title { get; set; }

    [JsonProperty("creator")] public string? Creator { get; set; }

    [JsonProperty("track")] public List<ListenBrainzSong>? Songs { get; set; }
}
