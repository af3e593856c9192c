/*
 * Track entry whose readable duration Newtonsoft reads from duration_friendly.
 */
using IxmeRen.Lib.You42.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.You42.Models;
public class You42Track : You42MusicItemResponseBase
{
    [JsonProperty("duration_friendly")]
    public string DurationFriendly { get; set; }
}
