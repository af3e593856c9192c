/*
 * Holds the client cache key string read from the JSON clientCacheKey field.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class OfflineCacheKeyToken
{
    [Newtonsoft.Json.JsonProperty("clientCacheKey")]
    public string ClientCacheKey { get; set; }
}
