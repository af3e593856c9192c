/*
 * Holds currency and price as strings, while deliveryRestrictions and owned are typed object, so
 * their JSON is kept without a fixed shape.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class Purchase
{
    [JsonProperty("currency")]
    public string Currency { get; set; }

    [JsonProperty("deliveryRestrictions")]
    public List<object> DeliveryRestrictions { get; set; }

    [JsonProperty("owned")]
    public object Owned { get; set; }

    [JsonProperty("price")]
    public string Price { get; set; }
}
