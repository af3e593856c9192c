/*
 * Result of a playlist edit; ResultData is read from the playlistEditVideoAddedResultData key, so
 * its C# name differs from the JSON.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaylistEditResult
{
    [Newtonsoft.Json.JsonProperty("playlistEditVideoAddedResultData")]
    public PlaylistEditVideoAddedResultData ResultData { get; set; }
}
