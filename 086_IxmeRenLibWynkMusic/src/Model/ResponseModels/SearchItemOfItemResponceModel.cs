/*
 * One entry inside a search section; SearchArtistAsync reads only Id and Title, mapping them onto
 * an Artist. The other fields are deserialized but not read.
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class SearchItemOfItemResponceModel
{
    public string Id { get; set; } = default!;
    public string Artist { get; set; } = default!;
    public int Duration { get; set; }
    public string Subtitle { get; set; } = default!;
    public string Publisher { get; set; } = default!;
    public int Total { get; set; }
    public string Title { get; set; } = default!;
    public List<ArtistResponseModel> Singers { get; set; } = null!;
}
