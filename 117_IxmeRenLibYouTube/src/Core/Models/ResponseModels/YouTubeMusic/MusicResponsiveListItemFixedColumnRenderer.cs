/*
 * Describes one fixed column of a list row: its text plus display priority and size hints, both
 * kept as raw strings.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicResponsiveListItemFixedColumnRenderer
{
    [Newtonsoft.Json.JsonProperty("text")]
    public Description Text { get; set; }

    [Newtonsoft.Json.JsonProperty("displayPriority")]
    public string DisplayPriority { get; set; }

    [Newtonsoft.Json.JsonProperty("size")]
    public string Size { get; set; }
}
