/*
 * Playlist edit target: the playlist id and the list of edit actions for it.
 */
#nullable disable

using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaylistEditEndpoint
{
    [Newtonsoft.Json.JsonProperty("playlistId")]
    public string PlaylistId { get; set; }

    [Newtonsoft.Json.JsonProperty("actions")]
    public List<PlaylistEditEndpointAction> Actions { get; set; }
}
