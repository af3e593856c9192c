using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;

/// <summary>
/// Body of music/delete_privately_owned_entity: deletes an uploaded album or track.
/// </summary>
public class DeleteUploadedEntityContext : BaseContext
{
    [JsonProperty("entityId")]
    public string EntityId { get; }

    public DeleteUploadedEntityContext(string entityId) : base(MusicClientName, MusicClientVersion)
    {
        EntityId = entityId;
    }
}
