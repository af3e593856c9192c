/*
 * One track, returned as-is in Playlist.Tracks, with play count, album and artists.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class Song : ModelBase
{
    [JsonProperty("total_playcount")] 
    public int TotalPlaycount { get; set; }
    
    public TrackAlbum? Album { get; set; }

    public Artists? Artists { get; set; }
}
