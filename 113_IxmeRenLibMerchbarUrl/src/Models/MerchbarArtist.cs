using Newtonsoft.Json;

namespace IxmeRen.Lib.MerchbarUrl.Models;

/// <summary>
/// The "brand" of a Merchbar item: the artist who sells it.
/// </summary>
public class MerchbarArtist
{
    [JsonProperty("name")]
    public string Name { get; set; }
}
