/*
 * Plain data classes that Newtonsoft.Json fills from API responses. Each JsonProperty attribute
 * binds a JSON key to a member whose C# name may differ, such as title to Name or id to AlbumId.
 * The classes nest: an album carries a track list and a MoreInfo, whose ArtistMap holds ArtistData
 * entries that list albums in turn.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeRen.Lib.JioSaavn.Data;
using Newtonsoft.Json;

namespace IxmeRen.Lib.JioSaavn.Data;

// #############################
// # Data classes for Api.Call #
// #############################
public class ArtistMap
{
    [JsonProperty("artists")]
    public List<ArtistData> Artists { get; set; }

    /// <summary>
    /// Returns a deferred LINQ query over Artists, so names are read only when enumerated and
    /// reflect later list changes; a null Artists makes this call throw ArgumentNullException.
    /// </summary>
    public IEnumerable<string> GetStringArtists()
    {
        return from i in Artists select i.Name;
    }
}

public class MoreInfo
{
    [JsonProperty("album")]
    public string Album { get; set; }

    [JsonProperty("duration")]
    public string Duration { get; set; }

    [JsonProperty("artistMap")]
    public ArtistMap ArtistMap { get; set; }
}

public class TrackData
{
    [JsonProperty("title")]
    public string Name { get; set; }

    [JsonProperty("albumId")]
    public string AlbumId;

    /// <summary>
    /// With no attribute, Json.NET matches this field by its own member name.
    /// </summary>
    public string AlbumName;

    [JsonProperty("artistId")]
    public List<string> ArtistId;
    public List<string> ArtistNames;

    /// <summary>
    /// The duration is kept as text, not parsed into a number.
    /// </summary>
    [JsonProperty("durationMillis")]
    public string DurationMillis;

    [JsonProperty("id")]
    public string Id;

    [JsonProperty("nid")]
    public string NId;

    [JsonProperty("storeId")]
    public string StoreId;
}

public class AlbumData
{
    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("id")]
    public string AlbumId { get; set; }
    
    [JsonProperty("list")]
    public List<TrackDto> Tracks { get; set; }
    
    [JsonProperty("more_info")]
    public MoreInfo MoreInfo { get; set; }
}

public class TracksData
{
    [JsonProperty("songs")]
    public List<TrackDto> Tracks { get; set; }
}

public class ArtistData
{
    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("albums")]
    public List<AlbumData> Albums;

    [JsonProperty("id")]
    public string ArtistId;
}

// #########################
// # Data classes for Api #
// #########################

public class SearchResult<T>
{
    /// <summary>
    /// T is the type of each item in Results, so one wrapper serves every search kind.
    /// </summary>
    [JsonProperty("total")]
    public int Total { get; set; }
    [JsonProperty("page")]
    public int CurrentPage { get; set; }
    [JsonProperty("results")]
    public List<T> Results { get; set; }
}

public class SearchResponse
{
    /// <summary>
    /// Entries stays null when the response has no entries key.
    /// </summary>
    [JsonProperty("entries")]
    public List<SearchElement> Entries;
}
