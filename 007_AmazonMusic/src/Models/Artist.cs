/*
 * Names a performer by ASIN and name; ContributorAsins is List<object>, so its items keep whatever
 * type the JSON gives.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
	public class Artist
	{
		[JsonProperty("asin")]
		public string Asin { get; set; }

		[JsonProperty("contributorAsins")]
		public List<object> ContributorAsins { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }
	}
}
