/*
 * Sends a single top-level "pageSize", which is 250 unless the caller passes another value.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Pandora.Models.Requests;

internal class GetStationsRequest : Base.Request
{
    [JsonProperty("pageSize")] public int PageSize { get; }

    public GetStationsRequest(int pageSize = 250) : base("/api/v1/station/getStations")
    {
        PageSize = pageSize;
    }
}
