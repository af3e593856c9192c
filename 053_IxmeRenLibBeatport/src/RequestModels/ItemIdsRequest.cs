/*
 * Request body serialized as an item_ids array of integer ids.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.RequestModels;

public class ItemIdsRequest {
    [JsonProperty("item_ids")]
    public int[] ItemIds { get; set; }
}
