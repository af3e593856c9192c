/*
 * Deserialization target for ip-api replies; Newtonsoft maps the JSON keys "query" and
 * "countryCode" onto the interface properties.
 */
using Newtonsoft.Json;
using IxmeRen.Network.Interfaces;

namespace IxmeRen.Network.Models.ServiceModels;

public class IpApiNetworkInfoModel : INetworkInfoModel
{
    [JsonProperty("query")]
    public string IpAddress { get; set; }

    [JsonProperty("countryCode")] 
    public string CountryCode { get; set; }
}
