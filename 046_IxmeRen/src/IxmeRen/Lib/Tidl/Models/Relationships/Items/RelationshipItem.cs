using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Relationships.Items;

/// <summary>
/// An identifier of a related item; in a playlist, Meta holds the entry's own item id.
/// </summary>
public class RelationshipItem
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("type")]
    public string Type { get; set; }

    [JsonProperty("meta")]
    public RelationshipMeta Meta { get; set; }
}

public class RelationshipMeta
{
    [JsonProperty("itemId")]
    public string ItemId { get; set; }

    [JsonProperty("addedAt")]
    public DateTime? AddedAt { get; set; }
}
