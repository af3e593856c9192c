#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Play button; for albums and playlists PlayNavigationEndpoint carries the playlist id.
/// </summary>
public class MusicPlayButtonRenderer
{
    [Newtonsoft.Json.JsonProperty("playNavigationEndpoint")]
    public PlayNavigationEndpoint PlayNavigationEndpoint { get; set; }
}
