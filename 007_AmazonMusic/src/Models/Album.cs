/*
 * Holds a short album summary: its ASIN, a cover image address parsed into a Uri, and a title.
 */
using System;
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class Album
    {
        [JsonProperty("asin")]
        public string Asin { get; set; }

        [JsonProperty("image")]
        public Uri Image { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }
	}
}
