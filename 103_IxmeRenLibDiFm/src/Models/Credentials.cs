/*
 * Username and password that Authenticate sends as the JSON request body.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.DiFm.Models;

public class Credentials
{
    [JsonProperty("username")]
    public string Username { get; set; }

    [JsonProperty("password")]
    public string Password { get; set; }
}
