/*
 * Profile reply, from which only the "email" field is read.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Anghami.Models.Response;

public class ProfileResponse
{
    [JsonProperty("email")]
    public string Email { get; set; }
}
