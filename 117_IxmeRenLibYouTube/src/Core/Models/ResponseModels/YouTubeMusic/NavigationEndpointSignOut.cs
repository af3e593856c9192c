/*
 * Navigation target with a URL endpoint, a sign-out endpoint, or both; any missing key stays null.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class NavigationEndpointSignOut
{
	[Newtonsoft.Json.JsonProperty("urlEndpoint")]
	public UrlEndpoint UrlEndpoint { get; set; }

	[Newtonsoft.Json.JsonProperty("signOutEndpoint")]
	public SignOutEndpoint SignOutEndpoint { get; set; }
}
