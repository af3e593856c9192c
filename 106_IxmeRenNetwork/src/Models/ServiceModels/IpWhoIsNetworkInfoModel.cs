/*
 * Deserialization target for ipwhois replies; Newtonsoft maps the JSON keys "ip" and
 * "country_code" onto the interface properties.
 */
using Newtonsoft.Json;
using IxmeRen.Network.Interfaces;

namespace IxmeRen.Network.Models.ServiceModels;

public class IpWhoIsNetworkInfoModel : INetworkInfoModel
{
    [JsonProperty("ip")]
    public string IpAddress { get; set; }

    [JsonProperty("country_code")]
    public string CountryCode { get; set; }
}
