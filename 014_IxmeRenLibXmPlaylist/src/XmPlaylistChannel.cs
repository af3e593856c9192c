using Newtonsoft.Json;

namespace IxmeRen.Lib.XmPlaylist;

/// <summary>
/// The channel a playlist page belongs to; its name and creator become the playlist's title and creator.
/// </summary>
public class XmPlaylistChannel
{
    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("creator")]
    public string Creator { get; set; }
}
