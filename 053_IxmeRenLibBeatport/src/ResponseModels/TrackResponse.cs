/*
 * Full track record as the service returns it, adding artists, genre, key, release, price, image
 * and many status fields to the BeatportObjectResponse base. Nested objects map to the other
 * response classes, so a missing key leaves that reference null and a missing boolean reads as
 * false. Several values that look numeric or date-like stay strings, including Length, LengthMs,
 * PublishDate and NewReleaseDate; only EncodedDate is parsed to DateTime.
 */
using System;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class TrackResponse : BeatportObjectResponse {
    
    [JsonProperty("artists")]
    public TrackArtistResponse[] Artists { get; set; }
    
    /// <summary>
    /// The JSON key is published, but its value is stored in PublishStatus as a string.
    /// </summary>
    [JsonProperty("published")]
    public string PublishStatus { get; set; }
    
    [JsonProperty("available_worldwide")]
    public bool AvailableWorldwide { get; set; }
    
    [JsonProperty("catalog_number")]
    public string CatalogNumber { get; set; }
    
    [JsonProperty("current_status")]
    public BeatportObjectResponse CurrentStatus { get; set; }
    
    [JsonProperty("encoded_date")]
    public DateTime EncodedDate { get; set; }
    
    [JsonProperty("exclusive")]
    public bool Exclusive { get; set; }
    
    [JsonProperty("genre")]
    public GenreResponse Genre { get; set; }
    
    [JsonProperty("image")]
    public ImageResponse Image { get; set; }
    
    [JsonProperty("is_available_for_streaming")]
    public bool IsAvailableForStreaming { get; set; }
    
    [JsonProperty("isrc")]
    public string Isrc { get; set; }
    
    [JsonProperty("key")]
    public KeyResponse Key { get; set; }
    
    [JsonProperty("label_track_identifier")]
    public string LabelTrackIdentifier { get; set; }
    
    /// <summary>
    /// Length and LengthMs are both raw strings, so neither is converted to a number here.
    /// </summary>
    [JsonProperty("length")]
    public string Length { get; set; }
    
    [JsonProperty("length_ms")]
    public string LengthMs { get; set; }
    
    [JsonProperty("mix_name")]
    public string MixName { get; set; }
    
    [JsonProperty("new_release_date")]
    public string NewReleaseDate { get; set; }
    
    [JsonProperty("pre_order")]
    public bool PreOrder { get; set; }
    
    [JsonProperty("price")]
    public PriceResponse Price { get; set; }
    
    [JsonProperty("publish_date")]
    public string PublishDate { get; set; }
    
    [JsonProperty("release")]
    public ReleaseResponse Release { get; set; }
    
    [JsonProperty("sale_type")]
    public BeatportObjectResponse SaleType { get; set; }
    
    [JsonProperty("sample_url")]
    public string SampleUrl { get; set; }
    
    [JsonProperty("slug")]
    public string Slug { get; set; }
    
    [JsonProperty("is_hype")]
    public bool IsHype { get; set; }
    
}
