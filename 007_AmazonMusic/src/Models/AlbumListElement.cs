/*
 * Maps one album entry of a catalog reply, with nested artist, product, purchase and review
 * objects plus its list of tracks. Booleans are plain bool, so a missing key reads as false,
 * except IsPreorderEligible, which stays null when absent.
 */
using System.Collections.Generic;
using AmazonMusic;
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
	public class AlbumListElement
	{
		[JsonProperty("artist")]
		public Artist Artist { get; set; }

		[JsonProperty("asin")]
		public string Asin { get; set; }

		/// <summary>
		/// ContentEncoding, ContentTypes and LanguagesOfPerformance are typed object, so each holds
		/// whatever Newtonsoft builds from the JSON token (a primitive, JObject or JArray), and
		/// callers must check the runtime type before use.
		/// </summary>
		[JsonProperty("contentEncoding")]
		public object ContentEncoding { get; set; }

		[JsonProperty("contentTypes")]
		public object ContentTypes { get; set; }

		[JsonProperty("duration")]
		public long? Duration { get; set; }

		[JsonProperty("globalAsin")]
		public string GlobalAsin { get; set; }

		[JsonProperty("image")]
		public System.Uri Image { get; set; }

		[JsonProperty("isFree")]
		public bool IsFree { get; set; }

		[JsonProperty("isFreeOnDemandPlayable")]
		public bool IsFreeOnDemandPlayable { get; set; }

		[JsonProperty("isInLibrary")]
		public bool IsInLibrary { get; set; }

		[JsonProperty("isMusicSubscription")]
		public bool IsMusicSubscription { get; set; }

		[JsonProperty("isPreorderEligible")]
		public bool? IsPreorderEligible { get; set; }

		[JsonProperty("isPrime")]
		public bool IsPrime { get; set; }

		[JsonProperty("itemIndex")]
		public long? ItemIndex { get; set; }

		[JsonProperty("label")]
		public string Label { get; set; }

		[JsonProperty("languagesOfPerformance")]
		public object LanguagesOfPerformance { get; set; }

		/// <summary>
		/// The three dates here are kept as raw long numbers, not DateTimeOffset, so any conversion
		/// is left to the caller.
		/// </summary>
		[JsonProperty("merchantReleaseDate")]
		public long? MerchantReleaseDate { get; set; }

		[JsonProperty("originalReleaseDate")]
		public long? OriginalReleaseDate { get; set; }

		[JsonProperty("productDetails")]
		public ProductDetails ProductDetails { get; set; }

		[JsonProperty("purchase")]
		public Purchase Purchase { get; set; }

		[JsonProperty("requestedAsin")]
		public string RequestedAsin { get; set; }

		[JsonProperty("reviews")]
		public Reviews Reviews { get; set; }

		[JsonProperty("streetDate")]
		public long? StreetDate { get; set; }

		[JsonProperty("title")]
		public string Title { get; set; }

		[JsonProperty("trackCount")]
		public long? TrackCount { get; set; }

		[JsonProperty("tracks")]
		public List<Track> Tracks { get; set; }

		[JsonProperty("type")]
		public string Type { get; set; }
	}
}
