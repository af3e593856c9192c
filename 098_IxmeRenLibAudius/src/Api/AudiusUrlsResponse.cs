/*
 * Reads the data array of URL strings that RequestBuilder.GetApiUrls returns.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Audius.Api;

public class AudiusUrlsResponse
{
    [JsonProperty("data")] public List<string> Urls { get; set; }
}
