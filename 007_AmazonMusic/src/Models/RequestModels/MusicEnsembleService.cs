/*
 * Builds a "lookup" request for catalog items by ASIN. It asks for seven named extra features and
 * subscription content, with customer, device and territory taken from UserInfo.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models.RequestModels
{
    public class MusicEnsembleService
    {

        public MusicEnsembleService(List<string> asins, UserInfo info)
        {
            CustomerId = info.CustomerId;
            DeviceId = info.DeviceId;
            DeviceType = info.DeviceType;
            MusicTerritory = info.MusicTerritory;
            Asins = asins;
            // Each instance gets a new list, so callers can change one request's features without
            // affecting others.
            Features = new List<string> { "ownership", "expandTracklist", "popularity", "collectionLibraryAvailability", "playlistLibraryAvailability", "albumArtist", "hasLyrics" };
            Operation = "lookup";
            RequestedContent = "MUSIC_SUBSCRIPTION";
        }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }

        [JsonProperty("musicTerritory")]
        public string MusicTerritory { get; set; }

        /// <summary>
        /// The constructor does not set this, so it stays null unless a caller assigns it; no
        /// default locale is derived here.
        /// </summary>
        [JsonProperty("locale")]
        public string Locale { get; set; }

        [JsonProperty("features")]
        public List<string> Features { get; set; }

        [JsonProperty("asins")]
        public List<string> Asins { get; set; }

        [JsonProperty("Operation")]
        public string Operation { get; set; }

        /// <summary>
        /// This is also left unset and keeps the bool default of false.
        /// </summary>
        [JsonProperty("requestContext")]
        public bool RequestContext { get; set; }

        [JsonProperty("requestedContent")]
        public string RequestedContent { get; set; }
    }
}
