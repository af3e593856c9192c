/*
 * Holds the "conditions" object of the query JSON. The filterer reads only Data.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.MediaMonkey.Entities.AutoPlaylistSelection;

public class AutoPlaylistSelectionConditions
{
    [JsonProperty("autoSortString")]
    public string AutoSortString { get; set; }

    [JsonProperty("data")]
    public List<AutoPlaylistSelectionData> Data { get; set; }
}
