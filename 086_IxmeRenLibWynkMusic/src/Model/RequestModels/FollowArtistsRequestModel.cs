/*
 * Body for a follow request; type and label default to "artist" and the curated flag to true.
 */
namespace IxmeRen.Lib.WynkMusic.Model.RequestModels;

public class FollowArtistsRequestModel
{
    public string UserId { get; set; } = default!;
    public string Type { get; set; } = "artist";
    public List<string> IdList { get; set; } = default!;
    public string Label { get; set; } = "artist";
    public bool IsCurated { get; set; } = true;
}
