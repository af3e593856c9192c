/*
 * Names one contributor alongside two ASIN strings; ToString returns the name alone, so a null
 * name yields null text.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class Rtist
{
    [JsonProperty("contributorAsin")]
    public string ContributorAsin { get; set; }

    [JsonProperty("digitalAsin")]
    public string DigitalAsin { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    public override string ToString()
    {
        return Name;
    }
}
