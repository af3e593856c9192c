/*
 * Raw song as deserialized. ConvertToListOfTracks takes the artist from Artist, or from Director
 * when Artist is null. Some endpoints replace Artist before conversion.
 */
namespace IxmeRen.Lib.WynkMusic.Model.ResponseModels;

public class SongResponseModel
{
    public string Id { get; set; } = default!;
    public string Subtitle { get; set; } = default!;
    public string Title { get; set; } = default!;
    public int Duration { get; set; }
    public string Album { get; set; } = default!;
    public ArtistResponseModel Artist { get; set; } = default!;
    public ArtistResponseModel Director { get; set; } = default!;
}
