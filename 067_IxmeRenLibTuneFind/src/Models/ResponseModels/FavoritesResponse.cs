/*
 * One page of favourites: page_total gives the page count and favourite_songs the entries.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class FavoritesResponse
{
    [JsonProperty("page_total")]
    public int TotalPages { get; set; }

    [JsonProperty("favourite_songs")]
    public List<SongResponse> FavoriteTracks { get; set; }
}
