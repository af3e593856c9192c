using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Base;

/// <summary>
/// A JSON:API resource object: its id and type; the typed items add attributes and relationships.
/// </summary>
public class ItemBase
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("type")]
    public string Type { get; set; }
}
