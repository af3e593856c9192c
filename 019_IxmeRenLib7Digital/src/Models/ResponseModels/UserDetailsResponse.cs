/*
 * Keeps only the email field of the user details JSON returned by AuthorizeAsync.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib._7Digital.Models.ResponseModels;

public class UserDetailsResponse
{
    [JsonProperty(@"email")]
    public string Email { get; set; }
}
