/*
 * Signed follows response: ArtistEndpoint reads the artist list, PlaylistEndpoint the playlist
 * list.
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class AllFollowsResponseModel
{
    public List<ArtistResponseModel> Artist { get; set; } = null!;
    public List<PlaylistResponseModel> Playlist { get; set; } = null!;
}
