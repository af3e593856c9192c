/*
 * Sends a "path" field that defaults to the top-artists path; an object initializer can override
 * it.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class GetTopArtistsRequest : Base.Request
{
    [JsonProperty("path")] public string Path { get; init; } = "/browse/music/top-artists";

    public GetTopArtistsRequest() : base("/api/v1/feed/getDirectory")
    {
    }
}
