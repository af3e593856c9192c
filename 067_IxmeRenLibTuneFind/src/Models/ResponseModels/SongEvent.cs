using Newtonsoft.Json;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

/// <summary>
/// One place where a song is heard in a movie, episode or game.
/// </summary>
public class SongEvent
{
    [JsonProperty("song")]
    public Song Song { get; set; }
}
