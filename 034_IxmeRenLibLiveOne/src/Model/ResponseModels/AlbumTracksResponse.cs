/*
 * Maps the catalog's album JSON with Newtonsoft.Json: a "tracks" array of songs, each with id,
 * pid, title, duration and a nested artist object that is read only for its "name". AllTracks
 * starts empty, so an answer without "tracks" yields no songs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.LiveOne.Model.ResponseModels;

/// <summary>
/// An album's songs from the catalog ("/mixer/catalog/.../albums/{id}/full").
/// </summary>
public class AlbumTracksResponse
{
    [JsonProperty("tracks")]
    public List<CatalogTrack> AllTracks { get; set; } = new();
}

public class CatalogTrack
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("pid")]
    public string Pid { get; set; }

    [JsonProperty("title")]
    public string Title { get; set; }

    /// <summary>
    /// Seconds, as text.
    /// </summary>
    [JsonProperty("duration")]
    public string Duration { get; set; }

    [JsonProperty("artist")]
    public CatalogArtist DataArtist { get; set; }
}

public class CatalogArtist
{
    [JsonProperty("name")]
    public string ArtistName { get; set; }
}
