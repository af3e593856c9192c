/*
 * Playlist response; Total and Items drive track paging, and Type is passed back when requesting
 * followed items.
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class PlaylistResponseModel
{
    public string Id { get; set; } = default!;
    public string Title { get; set; } = default!;
    public int Total { get; set; }
    public string Type { get; set; } = default!;
    public List<SongResponseModel> Items { get; set; } = null!;
}
