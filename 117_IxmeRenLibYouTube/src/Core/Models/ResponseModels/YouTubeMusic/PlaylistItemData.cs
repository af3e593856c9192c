/*
 * Holds the playlist set-video id of a row within a playlist.
 */
#nullable disable

using System.Text.Json.Serialization;

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaylistItemData
{
    [Newtonsoft.Json.JsonProperty("playlistSetVideoId")]
    public string PlaylistSetVideoId { get; set; }
}
