/*
 * Holds one boolean flag, shouldUpsellMusicSubscription, which defaults to false if unset.
 */
namespace AmazonMusic.Models.RequestModels.Internal;

using Newtonsoft.Json;

public partial class TopHitSpec
{
    [JsonProperty("shouldUpsellMusicSubscription")]
    public bool ShouldUpsellMusicSubscription { get; set; }
}
