/*
 * Sign-in credentials plus the server socket used to build the API root.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Emby.Core.Models;

public class AuthorizationData
{
    public AuthorizationData(string login, string password, string socket)
    {
        Login = login;
        Password = password;
        Socket = socket;
    }
    
    /// <summary>
    /// Serialised under the name Username through the Newtonsoft attribute.
    /// </summary>
    [JsonProperty("Username")]
    public string Login { get; set; }

    /// <summary>
    /// Serialised under the name Pw through the Newtonsoft attribute.
    /// </summary>
    [JsonProperty("Pw")] 
    public string Password { get; set; }

    public string Socket { get; set; }
}
