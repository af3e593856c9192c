using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.User;

/// <summary>
/// Model containing client authorization data 
/// </summary>
public class LetrasMusBrCreds
{
    /// <summary>
    /// User login
    /// </summary>
    [JsonProperty("Login")]
    public string Login { get; set; }
    /// <summary>
    /// User Password
    /// </summary>
    [JsonProperty("Password")]
    public string Password { get; set; }
}
