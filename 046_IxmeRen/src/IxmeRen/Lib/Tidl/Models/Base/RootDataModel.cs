using IxmeRen.Lib.Tidl.JsonConverters;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Base;

/// <summary>
/// One page of a JSON:API response: the primary data, the related items it included and the link
/// to the next page.
/// </summary>
public class RootDataModel<T>
{
    [JsonProperty("data")]
    public T Data { get; set; }

    [JsonProperty("included")]
    [JsonConverter(typeof(IncludedCollectionConverter))]
    public List<ItemBase> Included { get; set; }

    [JsonProperty("links")]
    public Links Links { get; set; }
}

public class Links
{
    [JsonProperty("self")]
    public string Self { get; set; }

    /// <summary>
    /// Relative to the API root; null on the last page.
    /// </summary>
    [JsonProperty("next")]
    public string Next { get; set; }
}
