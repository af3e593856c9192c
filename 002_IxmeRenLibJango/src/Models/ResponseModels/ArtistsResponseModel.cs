/*
 * One page of followed artists plus the has_more flag that drives paging.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Jango.Models.ResponseModels;

public class ArtistsResponseModel
{
    [JsonProperty("band_list")]
    public List<JangoArtist>? Artists { get; set; }

    [JsonProperty("has_more")]
    public bool HasMore { get; set; }
}
