/*
 * Artist search result, adding creation and update timestamps to the track artist fields.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class ArtistSearchResponse : TrackArtistResponse
{
    [JsonProperty("created")]
    public DateTime Created { get; set; }

    [JsonProperty("updated")]
    public DateTime Updated { get; set; }
}
