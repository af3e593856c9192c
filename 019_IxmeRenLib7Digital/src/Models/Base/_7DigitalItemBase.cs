/*
 * Shared release and track record, filled either by Newtonsoft from JSON or by the HTML parsers.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib._7Digital.Models.Base;

public class _7DigitalItemBase
{
    [JsonProperty(@"id")]
    public string Id { get; set; }
    
    [JsonProperty(@"artistName")]
    public string ArtistName { get; set; }
    
    [JsonProperty(@"name")]
    public string Name { get; set; }
    
    [JsonProperty(@"packshotUrl")]
    public string PackshotUrl { get; set; }
    
    /// <summary>
    /// Has no JsonProperty, so Newtonsoft binds it by its own name; ReleasesParser fills it from a
    /// packshot link.
    /// </summary>
    public string Href { get; set; }
}
