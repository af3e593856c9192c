/*
 * Wrapper around an artist's top songs inside the artist page response.
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class TopSongsResponseModel
{
    public List<SongResponseModel> Items { get; set; } = null!;
}
