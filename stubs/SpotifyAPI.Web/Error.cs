// Stand-in for the SpotifyAPI.Web package (not served by any registry here): the error body of a
// Spotify Web API answer ({"error": {"status": ..., "message": ...}}), which
// 147_SpotifyAPIWebExceptions reports.
using Newtonsoft.Json;

namespace SpotifyAPI.Web.Models;

public class Error
{
    [JsonProperty("status")]
    public int Status { get; set; }

    [JsonProperty("message")]
    public string Message { get; set; }
}
