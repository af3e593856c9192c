using Newtonsoft.Json;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    /// <summary>
    /// Model which holds header class.
    /// </summary>
    public class Headers
    {
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        [JsonProperty("error_message")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the warnings.
        /// </summary>
        /// <value>
        /// The warnings.
        /// </value>
        [JsonProperty("warnings")]
        public string Warnings { get; set; }

        /// <summary>
        /// Gets or sets the results count.
        /// </summary>
        /// <value>
        /// The results count.
        /// </value>
        [JsonProperty("results_count")]
        public string ResultsCount { get; set; }
    }
}
