#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Datasync id of a channel, sent again when the channel is selected.
/// </summary>
public class DatasyncIdToken
{
    [Newtonsoft.Json.JsonProperty("datasyncIdToken")]
    public string DatasyncIdTokenValue { get; set; }
}
