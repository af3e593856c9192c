/*
 * Adds an optional bitrate to Track, read from the JSON "bitrate" key.
 */
using System.Text.Json.Serialization;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    public partial class Track
    {
        [JsonPropertyName("bitrate")]
        public int? Bitrate { get; set; }
    }
}
