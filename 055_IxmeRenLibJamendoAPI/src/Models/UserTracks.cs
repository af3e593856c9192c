using IxmeRen.Lib.ExternalApiClient.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    /// <summary>
    /// Model which holds user tracks.
    /// One element of the "results" array in the user tracks response.
    /// </summary>
    public partial class UserTracks : User
    {
        /// <summary>
        /// Gets or sets the tracks.
        /// </summary>
        /// <value>
        /// The tracks.
        /// </value>
        [JsonProperty("tracks")]
        public List<Track> Tracks { get; set; }
    }
}
