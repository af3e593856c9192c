#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Entity updates sent beside a reply.
/// </summary>
public class FrameworkUpdates
{
    [Newtonsoft.Json.JsonProperty("entityBatchUpdate")]
    public EntityBatchUpdate EntityBatchUpdate { get; set; }
}
