#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Google account of an account section.
/// </summary>
public class GoogleAccountHeaderRenderer
{
    [Newtonsoft.Json.JsonProperty("email")]
    public TextModel Email { get; set; }
}
