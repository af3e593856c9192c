/*
 * Request body serialized as a label_ids array of integer ids.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.RequestModels;

public class LabelIdsRequest
{
    [JsonProperty("label_ids")]
    public int[] LabelIds { get; set; }
}
