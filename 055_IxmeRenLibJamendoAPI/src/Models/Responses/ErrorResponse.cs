/*
 * Maps the error_description property of an error body onto a public field for Newtonsoft
 * deserialization.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.JamendoAPI.Models.Responses
{
    public class ErrorResponse
    {
        /// <summary>
        /// Error description.
        /// </summary>
        [JsonProperty("error_description")]
        public string ErrorDescription;
    }
}
