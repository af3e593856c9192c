/*
 * Token details read from camelCase JSON keys, unlike the snake_case keys used elsewhere: access
 * and refresh tokens, type, scope and an anon flag. AccessTokenExpires is a long, while ExpiresIn
 * is an int.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class TokenResponse
{
    [JsonProperty("accessToken")]
    public string AccessToken { get; set; }
    
    [JsonProperty("refreshToken")]
    public string RefreshToken { get; set; }
    
    [JsonProperty("expiresIn")]
    public int ExpiresIn { get; set; }
    
    [JsonProperty("tokenType")]
    public string TokenType { get; set; }
    
    [JsonProperty("scope")]
    public string Scope { get; set; }
    
    [JsonProperty("anon")]
    public bool Anon { get; set; }
    
    [JsonProperty("accessTokenExpires")]
    public long AccessTokenExpires { get; set; }
}
