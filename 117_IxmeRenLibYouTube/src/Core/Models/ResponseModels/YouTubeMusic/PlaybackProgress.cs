/*
 * Wraps the music playback progress renderer, matching the JSON nesting.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaybackProgress
{
	[Newtonsoft.Json.JsonProperty("musicPlaybackProgressRenderer")]
	public MusicPlaybackProgressRenderer MusicPlaybackProgressRenderer { get; set; }
}
