namespace IxmeRen.Lib.LetrasMusBr.Models.RequestModels;

/// <summary>
/// Model that stores data of playlists and songs to create
/// </summary>
internal class AddItemsRequestBody : PlaylistRequestBodyBase
{ 
    /// <inheritdoc cref="AddItemsRequestBody"/>
    public AddItemsRequestBody(string name, List<int> songList) : base(name, songList)
    {
    }
}
