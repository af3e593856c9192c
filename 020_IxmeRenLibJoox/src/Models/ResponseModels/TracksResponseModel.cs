/*
 * Track list response under item, using short keys for the id. Every field, duration included, is
 * read as a string, so callers must parse playtime before treating it as seconds.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.ResponseModels
{
    public class TracksResponseModel
    {
        [JsonProperty("item")]
        public List<EncodedTrackInfo>? Tracks { get; set; }
    }

    public class EncodedTrackInfo
    {
        [JsonProperty("gl")]
        public string? Id { get; set; }
        
        [JsonProperty("songname")]
        public string? Title { get; set; }
        
        [JsonProperty("albumname")]
        public string? Album { get; set; }
        
        [JsonProperty("playtime")]
        public string? DurationInSeconds { get; set; }
        
        [JsonProperty("singername")]
        public string? Artist { get; set; }
    }
}
