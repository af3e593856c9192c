using Newtonsoft.Json;

namespace IxmeRen.Lib.LetrasMusBr.Models.RequestModels.AdditionalRequestModels;

/// <summary>
/// Holds the credentials sent as the input of the sign-in mutation.
/// </summary>
internal class Input
{
    /// <summary>
    /// User email
    /// </summary>
    [JsonProperty("email")]
    public string Email { get; set; }
    
    /// <summary>
    /// User Password
    /// </summary>
    [JsonProperty("password")]
    public string Password { get; set; }
}
