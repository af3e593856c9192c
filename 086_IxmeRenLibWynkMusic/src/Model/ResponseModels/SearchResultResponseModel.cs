/*
 * Top level of a search response: a list of titled result sections.
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class SearchResultResponseModel
{
    public List<SearchItemResponseModel> Items { get; set; } = null!;
}
