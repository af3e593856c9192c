namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

/// <summary>
/// A track of a playlist, as the playlist service lists it and as a new playlist is given it:
/// a catalogue track by ASIN or a library track by object id, with its metadata when read.
/// </summary>
public class Track
{
    [JsonProperty("__type")]
    public string Type { get; set; }

    [JsonProperty("asin", NullValueHandling = NullValueHandling.Ignore)]
    public string Asin { get; set; }

    [JsonProperty("marketplaceId", NullValueHandling = NullValueHandling.Ignore)]
    public string MarketplaceId { get; set; }

    [JsonProperty("objectId", NullValueHandling = NullValueHandling.Ignore)]
    public string ObjectId { get; set; }

    [JsonProperty("metadata", NullValueHandling = NullValueHandling.Ignore)]
    public AmazonMusic.Models.ResponseModels.Internal.Metadata Metadata { get; set; }
}
