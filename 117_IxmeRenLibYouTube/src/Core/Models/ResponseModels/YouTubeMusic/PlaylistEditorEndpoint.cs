/*
 * Playlist editor target: a playlist id and a flag to open the collaboration page; a missing flag
 * reads as false.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaylistEditorEndpoint
{
	[Newtonsoft.Json.JsonProperty("playlistId")]
	public string PlaylistId { get; set; }

	[Newtonsoft.Json.JsonProperty("openCollaborationPage")]
	public bool OpenCollaborationPage { get; set; }
}
