using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    /// <summary>
    /// Model which hols playlist object.
    /// </summary>
    public partial class Playlist
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>
        /// The creation date.
        /// </value>
        [JsonProperty("creationdate")]
        public string Creationdate { get; set; }

        /// <summary>
        /// Gets or sets the user identifier.
        /// </summary>
        /// <value>
        /// The user identifier.
        /// </value>
        [JsonProperty("user_id")]
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        [JsonProperty("user_name")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the zip.
        /// </summary>
        /// <value>
        /// The zip.
        /// </value>
        [JsonProperty("zip")]
        public string Zip { get; set; }

        /// <summary>
        /// Gets or sets the short URL.
        /// </summary>
        /// <value>
        /// The short URL.
        /// </value>
        [JsonProperty("shorturl")]
        public string ShortUrl { get; set; }

        /// <summary>
        /// Gets or sets the share URL.
        /// </summary>
        /// <value>
        /// The share URL.
        /// </value>
        [JsonProperty("shareurl")]
        public string ShareUrl { get; set; }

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
