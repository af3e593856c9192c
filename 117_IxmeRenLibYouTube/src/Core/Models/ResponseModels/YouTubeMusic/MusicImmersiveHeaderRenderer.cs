/*
 * Maps the header of an artist response. ArtistResponse.HeaderRenderer leads to ArtistHeader,
 * whose own HeaderRenderer holds the immersive header with its title, thumbnail and subscription
 * button. The button leads to the channel id and to the subscriber count text, which is given as
 * runs.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class ArtistResponse
    {
        /// <summary>
        /// Both wrapper classes name their property HeaderRenderer, so the full path reads
        /// response.HeaderRenderer.HeaderRenderer.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("header")]
        public ArtistHeader HeaderRenderer { get; set; }
    }

    public class ArtistHeader
    {
        [Newtonsoft.Json.JsonProperty("musicImmersiveHeaderRenderer")]
        public MusicImmersiveHeaderRenderer HeaderRenderer { get; set; }
    }

    public class MusicImmersiveHeaderRenderer
    {
        [Newtonsoft.Json.JsonProperty("subscriptionButton")]
        public SubscriptionButton SubscriptionButton { get; set; }

        [Newtonsoft.Json.JsonProperty("title")]
        public MusicCarouselShelfBasicHeaderRendererTitle Title { get; set; }

        [Newtonsoft.Json.JsonProperty("thumbnail")]
        public MusicResponsiveListItemRendererThumbnail Thumbnail { get; set; }
    }

    public class SubscriptionButton
    {
        [Newtonsoft.Json.JsonProperty("subscribeButtonRenderer")]
        public SubscribeButtonRenderer SubscribeButtonRenderer { get; set; }
    }

    public class SubscribeButtonRenderer
    {
        [Newtonsoft.Json.JsonProperty("channelId")]
        public string ChannelId { get; set; }

        [Newtonsoft.Json.JsonProperty("subscriberCountText")]
        public SubscriberCountText SubscriberCountText { get; set; }
    }

    public class SubscriberCountText
    {
        /// <summary>
        /// The subscriber count text arrives split into runs, each a SubscriberCountTextRunsItem.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("runs")]
        public List<SubscriberCountTextRunsItem> Runs { get; set; }
    }
}
