using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.User;

/// <summary>
/// Model for logging into the client
/// </summary>
public class Login
{
    /// <summary>
    /// Model for token authorization
    /// </summary>
    [JsonProperty("data")] 
    public AuthData? Data { get; set; }
}
/// <summary>
/// Model for token authorization
/// </summary>
public class AuthData
{ 
    /// <summary>
    /// token
    /// </summary>
    [JsonProperty("auth")] 
    public Auth? Auth { get; set; }
}

/// <summary>
/// Model for token authorizatio
/// </summary>
public class Auth
{
    /// <summary>
    /// token
    /// </summary>
    [JsonProperty("token")]
    public string Token { get; set; }
}
