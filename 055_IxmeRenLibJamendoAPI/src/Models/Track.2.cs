using System.Text.Json.Serialization;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    /// <summary>
    /// Nullable fields mirror the JSON, where any property may be absent.
    /// </summary>
    public class Track
    {
        [JsonPropertyName("id")]
        public string? Id { get; set; }

        [JsonPropertyName("name")]
        public string? Name { get; set; }

        [JsonPropertyName("bitrate")]
        public int? Bitrate { get; set; }

        /// <summary>
        /// Bitrate and duration are numbers; a JSON string here makes deserialization throw.
        /// </summary>
        [JsonPropertyName("duration")]
        public int? Duration { get; set; }

        [JsonPropertyName("audio")]
        public string? Audio { get; set; }

        [JsonPropertyName("audiodownload")]
        public string? AudioDownload { get; set; }

        [JsonPropertyName("artist_name")]
        public string? ArtistName { get; set; }

        [JsonPropertyName("image")]
        public string? Image { get; set; }

        /// <summary>
        /// Mapped from "license_ccurl" in the response.
        /// </summary>
        [JsonPropertyName("license_ccurl")]
        public string? LicenseCCURL { get; set; }
    }
}
