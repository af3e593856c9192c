/*
 * Login reply shape carrying only the user_id value.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Jango.Models.ResponseModels;

public class LoginResponseModel
{
    [JsonProperty("user_id")]
    public string? UserId { get; set; }
}
