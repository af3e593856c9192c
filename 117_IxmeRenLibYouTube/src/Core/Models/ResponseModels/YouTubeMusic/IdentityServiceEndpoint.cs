#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Selects an account's channel when chosen in the switcher.
/// </summary>
public class IdentityServiceEndpoint
{
    [Newtonsoft.Json.JsonProperty("selectActiveIdentityEndpoint")]
    public SelectActiveIdentityEndpoint SelectActiveIdentityEndpoint { get; set; }
}
