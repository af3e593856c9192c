/*
 * Result data for an added video: its video id and the set-video id of the new playlist entry.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaylistEditVideoAddedResultData
{
    [Newtonsoft.Json.JsonProperty("videoId")]
    public string VideoId { get; set; }

    [Newtonsoft.Json.JsonProperty("setVideoId")]
    public string SetVideoId { get; set; }
}
