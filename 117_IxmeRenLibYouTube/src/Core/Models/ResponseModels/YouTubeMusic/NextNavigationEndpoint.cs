/*
 * Wraps a URL endpoint as the target of a next-navigation action.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class NextNavigationEndpoint
{
	[Newtonsoft.Json.JsonProperty("urlEndpoint")]
	public UrlEndpoint UrlEndpoint { get; set; }
}
