/*
 * Holds one artist record read from JSON by Newtonsoft.Json, with each property bound to a
 * snake_case key by its JsonProperty attribute. ArtistSearchResponse carries a list of these under
 * its results key, and Audiomack fills them through its own serializer and custom converters. A
 * key missing from the JSON leaves its string property null and its bool, int or double property
 * at its default of false or 0.
 */
using System;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Audiomack
{
    public class ArtistInfo
    {
        [JsonProperty("id")]
        public string? Id { get; set; }

        [JsonProperty("image")]
        public string? Image { get; set; }

        [JsonProperty("name")]
        public string? Name { get; set; }

        [JsonProperty("bio")]
        public string? Bio { get; set; }

        [JsonProperty("hometown")]
        public string? Hometown { get; set; }

        [JsonProperty("facebook")]
        public string? Facebook { get; set; }

        [JsonProperty("url_slug")]
        public string? UrlSlug { get; set; }

        [JsonProperty("twitter")]
        public string? Twitter { get; set; }

        [JsonProperty("status")]
        public string? Status { get; set; }

        [JsonProperty("label_manage")]
        public bool LabelManage { get; set; }

        [JsonProperty("verified")]
        public bool Verified { get; set; }

        [JsonProperty("suspension_whitelist")]
        public string? SuspensionWhiteList { get; set; }

        [JsonProperty("image_banner")]
        public string? ImageBanner { get; set; }

        [JsonProperty("genre")]
        public string? Genre { get; set; }

        [JsonProperty("follow")]
        public string? Follow { get; set; }

        [JsonProperty("video_ads")]
        public bool VideoAds { get; set; }

        [JsonProperty("image_processing")]
        public string? ImageProcessing { get; set; }

        [JsonProperty("youtube")]
        public string? Youtube { get; set; }

        /// <summary>
        /// Bound as a double rather than an integer, so a fractional number in created is kept
        /// rather than rejected; updated below is bound the same way.
        /// </summary>
        [JsonProperty("created")]
        public double Created { get; set; }

        [JsonProperty("url")]
        public string? Url { get; set; }

        [JsonProperty("follow_download")]
        public bool FollowDownload { get; set; }

        [JsonProperty("label_owner")]
        public bool LabelOwner { get; set; }

        [JsonProperty("updated")]
        public double Updated { get; set; }

        [JsonProperty("instagram")]
        public string? Instagram { get; set; }

        [JsonProperty("image_banner_processing")]
        public string? ImageBannerProcessing { get; set; }

        [JsonProperty("label")]
        public string? Label { get; set; }

        /// <summary>
        /// Both counts are 32-bit ints, so a count above int.MaxValue in the JSON fails to
        /// deserialize.
        /// </summary>
        [JsonProperty("followers_count")]
        public int FollowesCount { get; set; }

        [JsonProperty("following_count")]
        public int FollowingCount { get; set; }

        [JsonProperty("can_upload")]
        public bool CanUpload { get; set; }

        [JsonProperty("type")]
        public string? Type { get; set; }

        [JsonProperty("image_base")]
        public string? ImageBase { get; set; }
    }
}
