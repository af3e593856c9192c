/*
 * JSON body holding the username and password sent to log in.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.BeatSource.ApiModel.Request;

public sealed class LoginRequest
{
    [JsonProperty("username")]
    public string UserName { get; set; }

    [JsonProperty("password")]
    public string Password { get; set; }
}
