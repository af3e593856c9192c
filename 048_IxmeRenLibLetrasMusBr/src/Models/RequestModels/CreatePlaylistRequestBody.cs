namespace IxmeRen.Lib.LetrasMusBr.Models.RequestModels;

/// <summary>
/// Model for creating a new playlist
/// </summary>
internal class CreatePlaylistRequestBody : PlaylistRequestBodyBase
{
    /// <inheritdoc cref="AddItemsRequestBody"/>
    public CreatePlaylistRequestBody(string name)
        : base(name, new List<int>()) { }
}
