/*
 * Holds four string identifiers for a device, session and customer, which Json.NET writes under
 * camelCase keys such as deviceId and customerId.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class CustomerIdentity
{
    [JsonProperty("deviceId")]
    public string DeviceId { get; set; }

    [JsonProperty("deviceType")]
    public string DeviceType { get; set; }

    [JsonProperty("sessionId")]
    public string SessionId { get; set; }

    [JsonProperty("customerId")]
    public string CustomerId { get; set; }
}
