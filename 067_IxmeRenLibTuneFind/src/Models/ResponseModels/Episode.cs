/*
 * Episode record: a numeric id plus the song events read from song_events.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class Episode
{
	public int Id { get; set; }
	[JsonProperty("song_events")]
	public List<SongEvent>? SongEvents { get; set; }
}
