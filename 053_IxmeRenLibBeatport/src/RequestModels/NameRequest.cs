/*
 * Request body carrying one name string under the JSON key name.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.RequestModels;

public class NameRequest {
    [JsonProperty("name")]
    public string Name { get; set; }
}
