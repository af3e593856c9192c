using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Oauth2;

/// <summary>
/// The tokens issued once the user has confirmed the device code.
/// </summary>
public class Credentials
{
    [JsonProperty("access_token")]
    public string AccessToken { get; set; }

    [JsonProperty("refresh_token")]
    public string RefreshToken { get; set; }

    [JsonProperty("token_type")]
    public string TokenType { get; set; }

    [JsonProperty("expires_in")]
    public int ExpiresIn { get; set; }

    [JsonProperty("scope")]
    public string Scope { get; set; }

    [JsonProperty("user_id")]
    public long? UserId { get; set; }
}
