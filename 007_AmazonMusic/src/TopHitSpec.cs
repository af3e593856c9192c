/*
 * One flag; ResultSpec omits this whole object when it is null.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class TopHitSpec
    {
        [JsonProperty("shouldUpsellMusicSubscription")]
        public bool ShouldUpsellMusicSubscription { get; set; }
    }
}
