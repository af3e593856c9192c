namespace IxmeRen.Lib.LiveOne.Model.RequestModels;

/// <summary>
/// A song to put in a new playlist: its song id and recording id.
/// </summary>
public class AddTrackToPlaylistModel
{
    public string Id { get; set; }
    public string TId { get; set; }
}
