using IxmeRen.Lib.Tidl.Models.Relationships.Items;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Base;

/// <summary>
/// A relationship of an item: the identifiers of the related items.
/// </summary>
public class DataList
{
    [JsonProperty("data")]
    public List<RelationshipItem> Datum { get; set; } = new();
}
