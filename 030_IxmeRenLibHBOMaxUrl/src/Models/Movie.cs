/*
 * Holds the JSON "name" field read from the page's first script element.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.HBOMaxUrl.Models
{
    public class Movie
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
