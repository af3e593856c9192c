/*
 * A playlist read from the JSON fields "id" and "name". Tracks has no JsonProperty attribute and
 * is filled by GetAllAsync.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Dailymotion.Models;

public class Playlist
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("name")]
    public string Title { get; set; }
    public List<Track> Tracks { get; set; }
}
