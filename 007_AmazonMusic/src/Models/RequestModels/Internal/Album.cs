/*
 * Describes the JSON shape for an album: an ASIN, a title, and an image address deserialized into
 * a Uri.
 */
using Newtonsoft.Json;
using System;

namespace AmazonMusic.Models.RequestModels.Internal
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
