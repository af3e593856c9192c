/*
 * Musical key data on top of the BeatportObjectResponse fields: a camelot number, a nested chord
 * type object, the letter, and separate sharp and flat flags that are not checked against each
 * other.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels {
    public class KeyResponse : BeatportObjectResponse {
        [JsonProperty("camelot_number")]
        public int CamelotNumber { get; set; }
        
        [JsonProperty("chord_type")]
        public BeatportObjectResponse ChordType { get; set; }
        
        [JsonProperty("is_sharp")]
        public bool IsSharp { get; set; }
        
        [JsonProperty("is_flat")]
        public bool IsFlat { get; set; }
        
        [JsonProperty("letter")]
        public string Letter { get; set; }
    }
}
