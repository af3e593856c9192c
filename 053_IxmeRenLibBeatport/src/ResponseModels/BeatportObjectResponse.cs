/*
 * Catalog object response that adds a url field to the type fields.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class BeatportObjectResponse : TypeResponse
{
    [JsonProperty("url")]
    public string Url { get; set; }
}
