using Newtonsoft.Json;

namespace IxmeRen.Lib.Apple.Models.Stats
{
    /// <summary>
    /// A listening summary (top songs, artists or albums of a period) in the "map" format.
    /// </summary>
    public class StatsResponse : AppleMapResponse
    {
    }

    /// <summary>
    /// The months of the year that have a listening summary; each item's attributes name the
    /// period.
    /// </summary>
    public class StatsTimePeriodsByMonths : AppleItemList<StatsPeriod>
    {
    }

    public class StatsPeriod
    {
        [JsonProperty("id")] public string Id { get; set; }

        [JsonProperty("type")] public string Type { get; set; }

        [JsonProperty("attributes")] public StatsPeriodAttributes Attributes { get; set; }
    }

    public class StatsPeriodAttributes
    {
        [JsonProperty("period")] public string Period { get; set; }

        [JsonProperty("year")] public int? Year { get; set; }

        [JsonProperty("month")] public int? Month { get; set; }
    }
}
