/*
 * JSON-mapped user profile plus its current token pair; ApiClient reads Token on every request and
 * refresh and overwrites its two token fields after a refresh, so Token must be set first.
 */
using IxmeRen.Lib.ExternalApiClient.Models.Responses;
using Newtonsoft.Json;

namespace IxmeRen.Lib.ExternalApiClient.Models
{
	public class User
	{
		[JsonProperty("id")]
		public string? Id { get; set; }

		[JsonProperty("name")]
		public string? Name { get; set; }

		[JsonProperty("dispname")]
		public string? DisplayName { get; set; }

		[JsonProperty("lang")]
		public string? Language { get; set; }

		[JsonProperty("creationdate")]
		public string? CreationDate { get; set; }

		[JsonProperty("image")]
		public string? Image { get; set; }

		public AuthTokenResponse Token { get; set; } = null!;
	}
}
