using IxmeRen.Lib.ExternalApiClient.Models;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    /// <summary>
    /// Model holding user artists.
    /// </summary>
    public class UserArtists : User
    {
        /// <summary>
        /// Gets or sets the artists.
        /// </summary>
        /// <value>
        /// The artists.
        /// </value>
        [JsonProperty("artists")]
        public List<Artist> Artists { get; set; }
    }
}
