/*
 * Gives a period as a count of intervals plus the interval name as text; the count is null when
 * absent.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class ContractPeriod
    {
        [JsonProperty("numberOfIntervals")]
        public long? NumberOfIntervals { get; set; }

        [JsonProperty("timeInterval")]
        public string TimeInterval { get; set; }
    }
}
