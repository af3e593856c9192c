/*
 * One playlist cover image entry, reading its link from the JSON key URL.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;

public class AlbumImageItem
{
    [JsonProperty("URL")] 
    public string? Url { get; set; }
}
