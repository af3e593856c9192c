namespace IxmeRen.Lib.Bilibili;

/// <summary>
/// A track of a Bilibili list: a video's part, named after its recognized music where there is one.
/// </summary>
public class BilibiliSong
{
    public string? Title { get; set; }
    public string? Artist { get; set; }
    public string? Album { get; set; }
    public string? Duration { get; set; }
    public string? ImageLink { get; set; }
}
