/*
 * Holds the "token" string of a continuation command as plain text.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Models.ResponseModels
{
    public class ContinuationCommand
    {
        [JsonProperty("token")]
        public string Token { get; set; }
    }
}
