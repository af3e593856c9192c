/*
 * Describes one flex column of a list row: its text and a display priority string.
 */
#nullable disable

using System.Text.Json.Serialization;

using Newtonsoft.Json;

using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicResponsiveListItemFlexColumnRenderer
{
    /// <summary>
    /// With NullValueHandling.Ignore, a JSON null is skipped on read and a null Text is left out on
    /// write.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("text", NullValueHandling = NullValueHandling.Ignore)]
    public Text Text { get; set; }

    [Newtonsoft.Json.JsonProperty("displayPriority")]
    public string DisplayPriority { get; set; }
}
