/*
 * Maps the playlist details JSON onto these properties through the JsonProperty key names, so C#
 * names may differ from the keys.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Topsify.Models.ResponseModels;

public class PlaylistInfo
{
    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("description")]
    public string Description { get; set; }

    [JsonProperty("image")]
    public string ImageLink { get; set; }

    [JsonProperty("spotify_uri")]
    public string SpotifyId { get; set; }
}
