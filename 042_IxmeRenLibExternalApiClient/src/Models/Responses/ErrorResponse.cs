/*
 * Reads only error_description, which RefreshToken uses to detect failure.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.ExternalApiClient.Models.Responses
{
	internal class ErrorResponse
	{
		[JsonProperty("error_description")]
		public string? ErrorDescription { get; set; }
	}
}
