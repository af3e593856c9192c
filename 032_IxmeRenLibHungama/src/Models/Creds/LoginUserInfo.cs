/*
 * JSON model for login status that maps uId to DistinctId and logged_in_Status to LoggedInStatus.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models.Creds
{
    public class LoginUserInfo
    {
        [JsonProperty("uId")]
        public string? DistinctId { get; set; }

        [JsonProperty("logged_in_Status")]
        public string? LoggedInStatus { get; set; }
    }
}
