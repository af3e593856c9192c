using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AmazonMusic.Models.ResponseModels.Internal;

public class ProductDetails
{
    [JsonProperty("copyright")]
    public string Copyright { get; set; }

    [JsonProperty("label")]
    public string Label { get; set; }

    [JsonProperty("merchantId")]
    public string MerchantId { get; set; }

    [JsonProperty("merchantName")]
    public string MerchantName { get; set; }

    /// <summary>
    /// An untyped object, so its JSON shape is not fixed here, while primaryGenreName is bound as a
    /// plain string.
    /// </summary>
    [JsonProperty("primaryGenre")]
    public object PrimaryGenre { get; set; }

    [JsonProperty("primaryGenreName")]
    public string PrimaryGenreName { get; set; }

    [JsonProperty("sellerOfRecordId")]
    public string SellerOfRecordId { get; set; }
}
