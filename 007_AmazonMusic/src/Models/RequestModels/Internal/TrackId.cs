/*
 * Identifies a track by three strings, asin, marketplaceId and objectId, with the last not parsed
 * as a Guid.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class TrackId
{
    [JsonProperty("asin")]
    public string Asin { get; set; }

    [JsonProperty("marketplaceId")]
    public string MarketplaceId { get; set; }

    [JsonProperty("objectId")]
    public string ObjectId { get; set; }
}
