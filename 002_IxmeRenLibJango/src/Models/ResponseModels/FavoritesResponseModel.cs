/*
 * One page of favourite tracks with the total page count used to stop paging.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Jango.Models.ResponseModels;

public class FavoritesResponseModel
{
    [JsonProperty("faves")]
    public List<JangoTrack>? Tracks { get; set; }

    [JsonProperty("pages")]
    public int PagesCount { get; set; }
}
