/*
 * Login reply carrying the access token and its type.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.BeatSource.ApiModel.Response;

public sealed class LoginResponse
{
    [JsonProperty("access_token")]
    public string AccessToken { get; set; }

    [JsonProperty("token_type")]
    public string TokenType { get; set; }
}
