/*
 * A video read from the JSON fields "id" and "title". Artist and Album have no JsonProperty
 * attribute.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Dailymotion.Models;

public class Track
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("title")]
    public string Title { get; set; }

    public string Artist { get; set; }

    public string Album { get; set; }
}
