/*
 * Builds the JSON body of an ASIN lookup: the constructor fixes the feature list, operation and
 * requested content, while identity and locale are read from AmazonUser each time the object is
 * serialized.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class MusicEnsembleService : AmazonUser
    {
		public MusicEnsembleService(List<string> asins)
		{
			// Copies the caller's list, so later changes to it don't alter this request; a null
			// argument throws ArgumentNullException, and duplicates are kept.
			this.Asins = new List<string>(asins);
			this.Features = new List<string>()
			{
				"ownership",
				"expandTracklist",
				"popularity",
				"collectionLibraryAvailability",
				"playlistLibraryAvailability",
				"albumArtist",
				"hasLyrics"
			};
			this.Operation = "lookup";
			this.RequestedContent = "MUSIC_SUBSCRIPTION";
		}

		[JsonProperty("customerId")]
		public string CustomerId2 => AmazonUser.CustomerId;

		[JsonProperty("deviceId")]
        public string DeviceId2 => AmazonUser.DeviceId;

		[JsonProperty("deviceType")]
        public string DeviceType2 => AmazonUser.DeviceType;

        [JsonProperty("musicTerritory")]
        public string MusicTerritory2 => AmazonUser.MusicTerritory;

        [JsonProperty("locale")]
        public string Locale2 => AmazonUser.CustomerLanguage;

		[JsonProperty("features")]
        public List<string> Features { get; set; }

        [JsonProperty("asins")]
        public List<string> Asins { get; set; }

        [JsonProperty("Operation")]
        public string Operation { get; set; }

        /// <summary>
        /// The constructor never sets RequestContext, so it serializes as false unless a caller
        /// sets it.
        /// </summary>
        [JsonProperty("requestContext")]
        public bool RequestContext { get; set; }

        [JsonProperty("requestedContent")]
        public string RequestedContent { get; set; }
	}
}
