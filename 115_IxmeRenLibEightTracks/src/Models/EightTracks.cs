/*
 * Shapes for the API replies and the public results: JsonProperty attributes give the API field
 * names for TrackResponse, whose fields EightTracks copies into Track, and Playlist pairs a mix's
 * id and title with those tracks.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.EightTracks.Models;

internal class FavoriteTracksResponse
{
    [JsonProperty("tracks")] public List<TrackResponse>? Tracks { get; set; }
}


public class Playlist
{
    public string? Id { get; set; }
    public string? Title { get; set; }
    public List<Track>? Tracks { get; set; }
}

public class PrivateMix
{
    /// <summary>
    /// Private mix replies nest the track list inside a mix object.
    /// </summary>
    [JsonProperty("mix")] public TracksByIDResponse Mix { get; set; }
}

public class Track
{
    public string? Id { get; set; }
    public string? Title { get; set; }
    public string? Artist { get; set; }
    public string? Album { get; set; }
}

public class TrackResponse
{
    [JsonProperty("id")] public string? Id { get; set; }
    [JsonProperty("you_tube_id")] public string? YouTubeId { get; set; }
    [JsonProperty("name")] public string? Title { get; set; }
    [JsonProperty("performer")] public string? Artist { get; set; }
    [JsonProperty("release_name")] public string? Album { get; set; }
}

public class TracksByIDResponse
{
    [JsonProperty("tracks")] public List<TrackResponse>? Tracks { get; set; }
}
