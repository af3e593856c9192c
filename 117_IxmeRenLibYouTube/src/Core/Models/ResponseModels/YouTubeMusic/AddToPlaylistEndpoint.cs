/*
 * Names the playlist and the video that an add-to-playlist endpoint refers to; either id may be
 * null.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AddToPlaylistEndpoint
    {
        [Newtonsoft.Json.JsonProperty("playlistId")]
        public string? PlaylistId { get; set; }

        [Newtonsoft.Json.JsonProperty("videoId")]
        public string? VideoId { get; set; }
    }
}
