/*
 * Holds only a playlist id, and serves both playlist editor and add-to-playlist targets.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaylistEditorEndpointClass
{
	[Newtonsoft.Json.JsonProperty("playlistId")]
	public string PlaylistId { get; set; }
}
