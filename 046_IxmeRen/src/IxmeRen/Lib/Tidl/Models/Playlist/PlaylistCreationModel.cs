/*
 * Builds the JSON:API resource objects that are sent to create or change a playlist. Both carry a
 * fixed playlist type and a PlaylistWriteAttributes made from the constructor's name, description
 * and access type, and the update model adds the playlist id.
 */
using IxmeRen.Lib.Tidl.Const;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Tidl.Models.Playlist;

/// <summary>
/// The resource object of a new playlist.
/// </summary>
public class PlaylistCreationModel
{
    public PlaylistCreationModel(string name, string description, string accessType)
    {
        Attributes = new PlaylistWriteAttributes(name, description, accessType);
    }

    /// <summary>
    /// The property has only a getter that returns ItemTypes.Playlist, so the type cannot be set
    /// and is the same on both models.
    /// </summary>
    [JsonProperty("type")]
    public string Type => ItemTypes.Playlist;

    [JsonProperty("attributes")]
    public PlaylistWriteAttributes Attributes { get; }
}

/// <summary>
/// The resource object that changes a playlist.
/// </summary>
public class PlaylistUpdateModel : PlaylistCreationModel
{
    public PlaylistUpdateModel(string id, string name, string description, string accessType)
        : base(name, description, accessType)
    {
        Id = id;
    }

    /// <summary>
    /// Order -2 sorts id ahead of the properties that have no explicit order, so the serialized
    /// object starts with id even though the derived class declares it.
    /// </summary>
    [JsonProperty("id", Order = -2)]
    public string Id { get; }
}

public class PlaylistWriteAttributes
{
    public PlaylistWriteAttributes(string name, string description, string accessType)
    {
        Name = name;
        Description = description;
        AccessType = accessType;
    }

    [JsonProperty("name")]
    public string Name { get; }

    [JsonProperty("description")]
    public string Description { get; }

    [JsonProperty("accessType")]
    public string AccessType { get; }
}
