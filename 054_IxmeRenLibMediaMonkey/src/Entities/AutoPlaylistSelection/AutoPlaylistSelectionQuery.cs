/*
 * Root of the auto-playlist JSON stored in a playlist row. The filterer uses Conditions and
 * MatchAllCriteria, and the sorter uses SortOrders.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.MediaMonkey.Entities.AutoPlaylistSelection;

public class AutoPlaylistSelectionQuery
{
    [JsonProperty("conditions")]
    public AutoPlaylistSelectionConditions Conditions { get; set; }

    /// <summary>
    /// True combines the conditions with AND, false combines them with OR.
    /// </summary>
    [JsonProperty("matchAllCriteria")]
    public bool MatchAllCriteria { get; set; }
    
    [JsonProperty("sortOrders")]
    public List<AutoPlaylistSelectionSortOrder> SortOrders { get; set; }
    
    [JsonProperty("collection")]
    public string Collection { get; set; }
}
