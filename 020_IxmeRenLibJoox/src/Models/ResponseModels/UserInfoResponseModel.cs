/*
 * User info response nested as data, then user_info. Email and Nickname have no JsonProperty and
 * bind by property name.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.ResponseModels
{
    public class UserInfoResponseModel
    {
        [JsonProperty("data")]
        public UserData? UserData { get; set; }
    }

    public class UserData
    {
        [JsonProperty("user_info")]
        public UserInfo? User { get; set; }
    }

    public class UserInfo
    {
        public string? Email { get; set; }
        
        public string? Nickname { get; set; }
    }
}
