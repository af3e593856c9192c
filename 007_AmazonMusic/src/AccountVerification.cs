/*
 * Holds the one flag read from a JSON reply telling whether the account is verified.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class AccountVerification
    {
        /// <summary>
        /// true/false
        /// </summary>
        [JsonProperty("accountVerified")]
        public bool AccountVerified { get; set; }
    }
}
