/*
 * Pairs a title slug taken from a search hit with its video type.
 */
namespace IxmeRen.Lib.TuneFind.Models;

public class VideoSlug
{
    public string TitleSlug { get; set; }
    public VideoType Type { get; set; }

    public VideoSlug(string titleSlug, VideoType type)
    {
        TitleSlug = titleSlug;
        Type = type;
    }
}
