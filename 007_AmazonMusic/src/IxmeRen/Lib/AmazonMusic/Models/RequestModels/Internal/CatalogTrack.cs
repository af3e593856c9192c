using Newtonsoft.Json;

namespace IxmeRen.Lib.AmazonMusic.Models.RequestModels.Internal;

/// <summary>
/// A catalogue track to append to a playlist, named by its ASIN in the user's marketplace.
/// </summary>
public class CatalogTrack
{
    public CatalogTrack(string marketplaceId, string asin)
    {
        MarketplaceId = marketplaceId;
        Asin = asin;
    }

    [JsonProperty("__type")]
    public string Type = "com.amazon.musicplaylist.model#CatalogTrack";

    [JsonProperty("marketplaceId")]
    public string MarketplaceId { get; set; }

    [JsonProperty("asin")]
    public string Asin { get; set; }
}
