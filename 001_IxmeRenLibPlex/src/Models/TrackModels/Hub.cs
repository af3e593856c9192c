/*
 * Represents one hub entry: its title, size, context, identifier, type and subtype, plus the
 * tracks listed under its Metadata key.
 */
using IxmeRen.Lib.Plex.Helper;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.TrackModels
{
    public class Hub
    {
        [JsonProperty("title")]         public string?       Title { get; set; }

        [JsonProperty("size")]          public long          Size { get; set; }

        [JsonProperty("context")]       public string?       Context { get; set; }

        [JsonProperty("hubIdentifier")] public string?       HubIdentifier { get; set; }

        [JsonProperty("type")]          public string?       Type { get; set; }

        [JsonProperty("attribution")]   public string?       Attribution { get; set; }

        /// <summary>
        /// Unlike the other lists in these models, this one has no initializer, so it is null when
        /// Metadata is absent and callers must check it before iterating.
        /// </summary>
        [JsonProperty("Metadata")]
        [JsonConverter(typeof(CustomArrayConverter<Track>))]
        public List<Track>? Track { get; set; }

        [JsonProperty("subtype")]       public string?       Subtype { get; set; }
    }
}
