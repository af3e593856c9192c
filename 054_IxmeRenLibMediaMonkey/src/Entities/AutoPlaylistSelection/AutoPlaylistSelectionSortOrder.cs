/*
 * One sort key: a song property name, matched case-sensitively, and its direction.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.MediaMonkey.Entities.AutoPlaylistSelection;

public class AutoPlaylistSelectionSortOrder
{
    [JsonProperty("field")]
    public string Field { get; set; }

    [JsonProperty("ascending")]
    public bool Ascending { get; set; }
}
