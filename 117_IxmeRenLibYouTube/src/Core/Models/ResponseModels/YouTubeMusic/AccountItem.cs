/*
 * Maps one account entry: its display name, photo thumbnails, byline, banner, identity service
 * endpoint and three flags.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccountItem
    {
        [Newtonsoft.Json.JsonProperty("accountName")]
        public AccountName AccountName { get; set; }

        [Newtonsoft.Json.JsonProperty("accountPhoto")]
        public AccountPhoto AccountPhoto { get; set; }

        /// <summary>
        /// IsSelected, IsDisabled and HasChannel are plain bools, so any flag missing from the JSON
        /// reads as false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("isSelected")]
        public bool IsSelected { get; set; }

        [Newtonsoft.Json.JsonProperty("isDisabled")]
        public bool IsDisabled { get; set; }

        [Newtonsoft.Json.JsonProperty("hasChannel")]
        public bool HasChannel { get; set; }

        [Newtonsoft.Json.JsonProperty("serviceEndpoint")]
        public IdentityServiceEndpoint ServiceEndpoint { get; set; }

        [Newtonsoft.Json.JsonProperty("accountByline")]
        public AccountByline AccountByline { get; set; }

        [Newtonsoft.Json.JsonProperty("mobileBanner")]
        public MobileBanner MobileBanner { get; set; }
    }
}
