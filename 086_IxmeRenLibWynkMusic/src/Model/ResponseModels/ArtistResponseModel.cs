/*
 * Used both for an artist page (Total, TopSongs) and as the artist embedded in a song (Id, Title).
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class ArtistResponseModel
{
    public string Id { get; set; } = default!;
    public string Title { get; set; } = default!;
    public int Total { get; set; }
    public TopSongsResponseModel? TopSongs { get; set; }
    public List<SongResponseModel> Items { get; set; } = null!;
}
