/*
 * One condition from the query JSON: the song property name, the operator text, and the value to
 * compare as text.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.MediaMonkey.Entities.AutoPlaylistSelection;

public class AutoPlaylistSelectionData
{
    [JsonProperty("field")]
    public string Field { get; set; }

    [JsonProperty("operator")]
    public string Operator { get; set; }

    [JsonProperty("value")]
    public string Value  { get; set; }
}
