/*
 * Album response with its id, title and the songs it contains.
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class AlbumResponseModel
{
    public string Id { get; set; } = default!;
    public string Title { get; set; } = default!;
    public List<SongResponseModel> Items { get; set; } = null!;
}
