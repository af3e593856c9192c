/*
 * Maps one JSON location entry with an id and a path, both optional.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.SectionModels
{
    public sealed class Location
    {
        [JsonProperty("id")]   public long? Id { get; set; }

        [JsonProperty("path")] public string? Path { get; set; }
    }
}
