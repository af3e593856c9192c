/*
 * Describes one library section from JSON: its key, type, title, agent, scanner, uuid, update
 * time, boolean flags and the folder locations it covers.
 */
using IxmeRen.Lib.Plex.Helper;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.SectionModels
{
    public sealed class SectionsDirectory
    {
        [JsonProperty("composite")]   public string? Composite { get; set; }

        [JsonProperty("filters")]     public bool    Filters { get; set; }

        [JsonProperty("key")]         public string? Key { get; set; }

        [JsonProperty("type")]        public string? Type { get; set; }

        [JsonProperty("title")]       public string? Title { get; set; }

        [JsonProperty("agent")]       public string? Agent { get; set; }

        [JsonProperty("scanner")]     public string? Scanner { get; set; }

        [JsonProperty("uuid")]        public string? Uuid { get; set; }

        /// <summary>
        /// Nullable, so a missing updatedAt stays null instead of becoming 0.
        /// </summary>
        [JsonProperty("updatedAt")]   public long?   UpdatedAt { get; set; }

        [JsonProperty("content")]     public bool    Content { get; set; }

        /// <summary>
        /// A boolean read from the lowercase directory key, unrelated to the Directory list in
        /// SectionsContainer.
        /// </summary>
        [JsonProperty("directory")]   public bool    Directory { get; set; }

        /// <summary>
        /// Location entries go through CustomArrayConverter and default to an empty list.
        /// </summary>
        [JsonProperty("Location")]
        [JsonConverter(typeof(CustomArrayConverter<Location>))]
        public List<Location> Location { get; set; } = [];
    }
}
