/*
 * Holds review counts for each star rating plus an average and a total, each a nullable long so
 * that absent values stay null.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class Reviews
{
    /// <summary>
    /// The average has a whole-number type, so it cannot hold a fractional rating.
    /// </summary>
    [JsonProperty("average")]
    public long? Average { get; set; }

    [JsonProperty("fiveStar")]
    public long? FiveStar { get; set; }

    [JsonProperty("fourStar")]
    public long? FourStar { get; set; }

    [JsonProperty("oneStar")]
    public long? OneStar { get; set; }

    [JsonProperty("threeStar")]
    public long? ThreeStar { get; set; }

    [JsonProperty("total")]
    public long? Total { get; set; }

    [JsonProperty("twoStar")]
    public long? TwoStar { get; set; }
}
