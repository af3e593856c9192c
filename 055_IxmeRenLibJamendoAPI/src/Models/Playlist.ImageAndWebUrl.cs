/*
 * Adds image and web URL to Playlist, read from the JSON keys "image" and "weburl"; either may be
 * null.
 */
using System.Text.Json.Serialization;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    public partial class Playlist
    {
        [JsonPropertyName("image")]
        public string? Image { get; set; }

        [JsonPropertyName("weburl")]
        public string? WebUrl { get; set; }
    }
}
