/*
 * Movie lookup reply: the movie itself and its list of song events.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class MovieResponse
{
    [JsonProperty("movie")]
    public Movie Movie { get; set; }

    [JsonProperty("song_events")]
    public List<SongEvent> SongEvents { get; set; }
}
