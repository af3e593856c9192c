/*
 * Account returned by Authenticate; the client keeps it and sends its ApiKey with every later
 * query.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.DiFm.Models;

public class DiFmUser : DiFmResource
{
    [JsonProperty("api_key")]
    public string ApiKey { get; set; }

    [JsonProperty("email")]
    public string Email { get; set; }

    [JsonProperty("first_name")]
    public string FirstName { get; set; }

    [JsonProperty("last_name")]
    public string LastName { get; set; }

    [JsonProperty("listen_key")]
    public string ListenKey { get; set; }

    [JsonProperty("user_type")]
    public string UserType { get; set; }
}
