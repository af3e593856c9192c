/*
 * Account reply in which the email sits nested inside a data object.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Jango.Models.ResponseModels;

public class UserResponseModel
{
    [JsonProperty("data")]
    public Data Data { get; set; }
}

public class Data
{
    [JsonProperty("email")]
    public string Email { get; set; }
}
