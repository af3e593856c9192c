using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.User;

/// <summary>
/// The signed-in user as "/users/me" returns it.
/// </summary>
public class TidalUser
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("attributes")]
    public UserAttributes UserAttributes { get; set; }
}

public class UserAttributes
{
    [JsonProperty("username")]
    public string Username { get; set; }

    /// <summary>
    /// Two-letter country code that the catalogue requests carry.
    /// </summary>
    [JsonProperty("country")]
    public string Country { get; set; }

    [JsonProperty("email")]
    public string Email { get; set; }
}
