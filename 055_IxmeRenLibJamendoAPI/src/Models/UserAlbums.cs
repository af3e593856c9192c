using IxmeRen.Lib.ExternalApiClient.Models;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    /// <summary>
    /// Model which holds user albums.
    /// </summary>
    public class UserAlbums : User
    {
        /// <summary>
        /// Gets or sets the albums.
        /// </summary>
        /// <value>
        /// The albums.
        /// </value>
        [JsonProperty("albums")]
        public List<Album> Albums { get; set; }
    }
}
