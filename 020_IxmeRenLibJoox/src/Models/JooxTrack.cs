/*
 * Track shape that is also a JSON target: album detail responses deserialize straight into it.
 * play_duration maps to DurationInSeconds, and the other properties bind by name.
 */
using IxmeRen.Lib.Joox.Models.ResponseModels;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models
{
    public class JooxTrack
    {
        public string? Id { get; set; }
        
        public string? Name { get; set; }
        
        public string? Artist { get; set; }
        
        public string? Album { get; set; }
        
        public string? AlbumId { get; set; }
        
        [JsonProperty("play_duration")]
        public int DurationInSeconds { get; set; }
        
        public List<JooxImage>? Images { get; set; }

        public List<CreatorInfo>? CreatorInfo { get; set; }
    }
}
