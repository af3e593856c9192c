using Newtonsoft.Json;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

/// <summary>
/// One favourite song of the user, given with the song event it was marked on.
/// </summary>
public class SongResponse
{
    [JsonProperty("song_event")]
    public SongEvent SongEvent { get; set; }
}
