/*
 * Playlist model deserialized from gateway JSON. Title reads the "name" field, and Followers stays
 * null when that field is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace IxmeRen.Lib.Anghami.Models
{
    public class Playlist
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        
        [JsonProperty("name")]
        public string Title { get; set; }
        
        [JsonProperty("followers")]
        public int? Followers { get; set; }
        
        public IEnumerable<Track> Tracks { get; set; }
    }
}
