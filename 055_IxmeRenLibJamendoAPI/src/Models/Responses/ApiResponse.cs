using Newtonsoft.Json;

namespace IxmeRen.Lib.JamendoAPI.Models.Responses
{
    /// <summary>
    /// Model which holds response class.
    /// </summary>
    public class ApiResponse
    {
        /// <summary>
        /// Gets or sets the headers.
        /// </summary>
        /// <value>
        /// The headers.
        /// </value>
        [JsonProperty("headers")]
        public Headers Headers { get; set; }
    }
}
