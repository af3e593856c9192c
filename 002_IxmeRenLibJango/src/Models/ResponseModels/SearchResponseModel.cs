/*
 * Search reply holding the matching tracks under the songs key.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Jango.Models.ResponseModels;

public class SearchResponseModel
{
    [JsonProperty("songs")]
    public List<JangoTrack>? Tracks { get; set; }
}
