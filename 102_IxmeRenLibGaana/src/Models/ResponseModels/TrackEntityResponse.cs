/*
 * Deserialized track that flattens its nested "entity_map" object into top-level properties
 * through a write-only private setter, so callers read Artists, Albums, Duration and Isrc directly
 * on the track.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Gaana.Models.ResponseModels;

public class TrackEntityResponse
{
  [JsonProperty("name")]
  public string Title { get; set; }
  
  [JsonProperty("entity_id")]
  public string Id { get; set; }
  
  public List<AlbumEntityResponse> Albums { get; set; }

  private string _duration;
  
  public string Duration
  {
    get => _duration;
    // Treats the value as whole seconds and keeps only minutes and seconds, so "245" becomes
    // "04:05"; a null or non-numeric value makes int.Parse throw.
    set => _duration = TimeSpan.FromSeconds(int.Parse(value)).ToString(@"mm\:ss");
  }
  
  public List<TrackArtistResponse> Artists { get; set; }

  /// <summary>
  /// Newtonsoft.Json uses this private setter because of the attribute; assigning Duration through
  /// its setter applies the seconds-to-minutes formatting.
  /// </summary>
  [JsonProperty("entity_map")]
  private TrackEntityMap EntityMap
  {
    set
    {
      Artists = value.Artists;
      Albums = value.Albums;
      Duration = value.Duration;
      Isrc = value.Isrc;
    }
  }

  [JsonProperty("seokey")]
  public string SeoKey { get; set; }
  
  [JsonProperty("atw")]
  public string ArtWork { get; set; }
  
  public string Isrc { get; set; }
}
