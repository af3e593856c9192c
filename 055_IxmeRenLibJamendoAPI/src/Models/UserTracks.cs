using IxmeRen.Lib.ExternalApiClient.Models;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    /// <summary>
    /// Model which holds user tracks.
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
