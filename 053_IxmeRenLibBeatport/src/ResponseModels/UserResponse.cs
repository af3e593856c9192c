/*
 * Maps a JSON object's "email" field onto a nullable string, which stays null when the field is
 * absent.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class UserResponse
{
    [JsonProperty("email")]
    public string? Email { get; set; }
}
