/*
 * One page of the user's own playlists; Total counts playlists across all pages.
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class MyPlaylistsResponseModel
{
    public int Total { get; set; }
    public List<PlaylistResponseModel> Items { get; set; } = null!;
}
