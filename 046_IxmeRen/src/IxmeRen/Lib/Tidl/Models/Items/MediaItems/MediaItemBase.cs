using IxmeRen.Lib.Tidl.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Items.MediaItems;

/// <summary>
/// An included item with its attributes and relationships.
/// </summary>
public abstract class MediaItemBase<TAttributes, TRelationships> : ItemBase
{
    [JsonProperty("attributes")]
    public TAttributes Attributes { get; set; }

    [JsonProperty("relationships")]
    public TRelationships Relationships { get; set; }
}
