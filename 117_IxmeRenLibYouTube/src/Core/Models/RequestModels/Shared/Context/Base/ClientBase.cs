/*
 * Client section of the request context, serialized with the JSON names shown. Callers set the
 * name, version, UTC offset and original URL, while gl, hl and visitorData are read-only with
 * fixed values.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.RequestModels.Shared.Context.Base;

public class ClientBase
{
    [JsonProperty("clientName")]
    public string ClientName { get; set; }
    [JsonProperty("clientVersion")]
    public string ClientVersion { get; set; }
    [JsonProperty("gl")]
    public string Gl { get; } = "US";
    [JsonProperty("hl")]
    public string Hl { get; } = "en";
    [JsonProperty("visitorData")]
    public string VisitorData { get; } = "YOUR_VISITOR_DATA";
    [JsonProperty("utcOffsetMinutes")]
    public long UtcOffsetMinutes { get; set; }
    [JsonProperty("originalUrl")]
    public string OriginalUrl { get; set; }
}
