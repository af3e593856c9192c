/*
 * Genre response that adds a slug to the catalog object fields.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class GenreResponse : BeatportObjectResponse
{
    [JsonProperty("slug")]
    public string Slug { get; set; }
}
