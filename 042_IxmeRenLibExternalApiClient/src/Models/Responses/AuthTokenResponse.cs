/*
 * Newtonsoft.Json model of a successful token response; RefreshToken copies access_token and
 * refresh_token from it, and every field is read as a string.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.ExternalApiClient.Models.Responses
{
	public class AuthTokenResponse
	{
		[JsonProperty("access_token")]
		public string AccessToken { get; set; } = null!;

		[JsonProperty("expires_in")]
		public string ExpiresIn { get; set; } = null!;

		[JsonProperty("token_type")]
		public string TokenType { get; set; } = null!;

		[JsonProperty("scope")]
		public string Scope { get; set; } = null!;

		[JsonProperty("refresh_token")]
		public string RefreshToken { get; set; } = null!;
	}
}
