/*
 * Models the profile response as a result list of user records, and AuthorizeAsync returns the
 * first of them.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models.Creds
{
    public class ProfileUserInfo
    {
        [JsonProperty("result")]
        public List<UserResult> Result { get; set; } = new();
    }

    public class UserResult
    {
        [JsonProperty("handleName")]
        public string? HandleName { get; set; }

        [JsonProperty("email")]
        public string? Email { get; set; }

        [JsonProperty("phone")]
        public string? Phone { get; set; }

        public string GetUserInfo()
        {
            // Picks the first non-null value in the order email, phone, handle name, else an empty
            // string.
            return Email ?? Phone ?? HandleName ?? string.Empty;
        }
    }

}
