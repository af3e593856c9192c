using System.Text.Json.Serialization;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    /// <summary>
    /// The list call gives playlist metadata; Tracks is replaced after the per-playlist fetch.
    /// </summary>
    public class Playlist
    {
        [JsonPropertyName("id")]
        public string? Id { get; set; }

        [JsonPropertyName("name")]
        public string? Name { get; set; }

        [JsonPropertyName("creationdate")]
        public string? CreationDate { get; set; }

        [JsonPropertyName("user_id")]
        public string? UserId { get; set; }

        [JsonPropertyName("user_name")]
        public string? UserName { get; set; }

        [JsonPropertyName("image")]
        public string? Image { get; set; }

        [JsonPropertyName("shareurl")]
        public string? ShareUrl { get; set; }

        [JsonPropertyName("weburl")]
        public string? WebUrl { get; set; }

        /// <summary>
        /// Null until filled, and stays null if the API returns none.
        /// </summary>
        [JsonPropertyName("tracks")]
        public List<Track>? Tracks { get; set; }


    }
}
