/*
 * Song list response carrying the overall total and the songs of one page.
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class LikedSongsResponseModel
{
    public int Total { get; set; }
    public List<SongResponseModel> Items { get; set; } = null!;
}
