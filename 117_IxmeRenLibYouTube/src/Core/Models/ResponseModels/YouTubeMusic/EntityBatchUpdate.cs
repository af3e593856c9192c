#nullable disable

using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Batch of entity mutations.
/// </summary>
public class EntityBatchUpdate
{
    [Newtonsoft.Json.JsonProperty("mutations")]
    public List<Mutation> Mutations { get; set; }
}
