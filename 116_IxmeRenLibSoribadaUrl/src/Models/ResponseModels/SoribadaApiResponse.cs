/*
 * Inner response body; each parser method reads only the section matching its request.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class SoribadaApiResponse
{
    [JsonProperty("Playlistinfo")] 
    public PlaylistInfo PlaylistInfo { get; set; } = default!;

    public Songs? Songs { get; set; }

    public Album? Album { get; set; }
}
