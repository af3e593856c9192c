/*
 * Release entry as found in search results, adding artists, label, price, image, catalog number,
 * Upc, track count and status flags to the BeatportObjectResponse fields. EncodedDate and Updated
 * are parsed into DateTime, while NewReleaseDate and PublishDate stay raw strings and need their
 * own parsing before any date comparison.
 */
using System;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class ReleaseSearchResponse : BeatportObjectResponse {
    
    [JsonProperty("artists")]
    public TrackArtistResponse[] Artists { get; set; }
    
    /// <summary>
    /// Holds the values as sent; the array length is not checked.
    /// </summary>
    [JsonProperty("bpm_range")]
    public int[] BpmRange { get; set; }
    
    [JsonProperty("catalog_number")]
    public string CatalogNumber { get; set; }
    
    [JsonProperty("enabled")]
    public bool Enabled { get; set; }
    
    [JsonProperty("encoded_date")]
    public DateTime EncodedDate { get; set; }
    
    [JsonProperty("exclusive")]
    public bool Exclusive { get; set; }
    
    [JsonProperty("image")]
    public ImageResponse Image { get; set; }
    
    [JsonProperty("label")]
    public LabelResponse Label { get; set; }
    
    [JsonProperty("new_release_date")]
    public string NewReleaseDate { get; set; }
    
    /// <summary>
    /// A plain string, which this class does not combine with the structured Price object.
    /// </summary>
    [JsonProperty("override_price")]
    public string OverridePrice { get; set; }
    
    [JsonProperty("pre_order")]
    public bool PreOrder { get; set; }
    
    [JsonProperty("price")]
    public PriceResponse Price { get; set; }
    
    [JsonProperty("price_override_firm")]
    public bool PriceOverrideFirm { get; set; }
    
    [JsonProperty("publish_date")]
    public string PublishDate { get; set; }
    
    [JsonProperty("slug")]
    public string Slug { get; set; }
    
    [JsonProperty("track_count")]
    public int TrackCount { get; set; }
    
    [JsonProperty("upc")]
    public string Upc { get; set; }
    
    [JsonProperty("updated")]
    public DateTime Updated { get; set; }
    
    [JsonProperty("is_hype")]
    public bool IsHype { get; set; }
}
