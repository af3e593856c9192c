/*
 * One item inside a search section, with fields for songs, albums and artists alike. Callers pick
 * Name or Title depending on the group, and fields that a group lacks stay null.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Anghami.Models;

public class SearchSectionResponseData
{
    [JsonProperty("id")]
    public string Id { get; set; }
        
    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }
        
    [JsonProperty("album")]
    public string? Album { get; set; }
        
    [JsonProperty("albumID")]
    public string? AlbumId { get; set;}

    [JsonProperty("artist")]
    public string Artist { get; set;}

    [JsonProperty("artistID")]
    public string ArtistId { get; set;}

    [JsonProperty("duration")]
    public string Duration { get; set;}

    [JsonProperty("keywords")]
    public string[]? Keywords { get; set;}
}
