/*
 * Artist model whose Title is read from the JSON "name" field.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Anghami.Models
{
    public class Artist
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        
        [JsonProperty("name")]
        public string Title { get; set;}
    }
}
