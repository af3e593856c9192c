using IxmeRen.Lib.Plex.Helper;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.LibrarySectionModels
{
    /// <summary>
    /// The item types a library section holds, each with the key that lists its items
    /// (e.g. "/library/sections/1/all?type=10" for tracks).
    /// </summary>
    public sealed class Meta
    {
        [JsonProperty("Type")]
        [JsonConverter(typeof(CustomArrayConverter<MetaType>))]
        public List<MetaType> Types { get; set; } = [];
    }

    public sealed class MetaType
    {
        [JsonProperty("key")]   public string? Key { get; set; }

        [JsonProperty("type")]  public string? Type { get; set; }

        [JsonProperty("title")] public string? Title { get; set; }
    }
}
