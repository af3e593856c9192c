/*
 * Game lookup reply: the game details reuse Movie's shape, plus the song events.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

class GameResponse
{
    [JsonProperty("game")]
    public Movie Game { get; set; }

    [JsonProperty("song_events")]
    public List<SongEvent> SongEvents { get; set; }
}
