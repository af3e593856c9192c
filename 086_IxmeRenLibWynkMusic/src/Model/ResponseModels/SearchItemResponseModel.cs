/*
 * One titled section of search results; SearchArtistAsync picks the section titled "Artists".
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class SearchItemResponseModel
{
    public string Title { get; set; } = default!;
    public int Total { get; set; }
    public List<SearchItemOfItemResponceModel> Items { get; set; } = null!;
}
