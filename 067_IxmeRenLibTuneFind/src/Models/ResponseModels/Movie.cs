/*
 * Name and image of a movie; game replies reuse this shape.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class Movie
{
    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("image")]
    public Image? Image { get; set; }
}
