/*
 * Top-level menu button, holding a like button renderer.
 */
#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleTopLevelButton
{
	[Newtonsoft.Json.JsonProperty("likeButtonRenderer")]
	public LikeButtonRenderer LikeButtonRenderer { get; set; }
}
