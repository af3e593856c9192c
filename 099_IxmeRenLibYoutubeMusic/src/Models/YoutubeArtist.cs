using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems.Base;

namespace IxmeRen.Lib.YoutubeMusic.Models;

/// <summary>
/// An artist or channel. Fans is the subscriber count text, such as "1.2M".
/// </summary>
public class YoutubeArtist : YoutubeModelItem
{
    public string Id { get; set; }
    public string Title { get; set; }
    public string Fans { get; set; }
    public string ImageUrl { get; set; }

    public override string ToString() => Title;
}
