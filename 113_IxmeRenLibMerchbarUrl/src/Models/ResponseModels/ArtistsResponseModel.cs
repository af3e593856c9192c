/*
 * Deserialization target that maps the JSON property "brand" onto Artist.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.MerchbarUrl.Models.ResponseModels;

public class ArtistsResponseModel
{
    [JsonProperty("brand")]
    public MerchbarArtist Artist { get; set; }
}
