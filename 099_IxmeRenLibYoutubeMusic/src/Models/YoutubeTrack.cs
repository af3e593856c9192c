using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems.Base;
using IxmeRen.Lib.YoutubeMusic.Enum;

namespace IxmeRen.Lib.YoutubeMusic.Models;

/// <summary>
/// A track or video as the endpoints return it. Id is the video id; Duration is the text the
/// service shows, such as "3:45".
/// </summary>
public class YoutubeTrack : YoutubeModelItem
{
    public string Id { get; set; }
    public string Title { get; set; }
    public string Artist { get; set; }
    public string Album { get; set; }
    public string Duration { get; set; }
    public string ImageUrl { get; set; }
    public bool IsExplicit { get; set; }
    public TrackType Type { get; set; }

    /// <summary>
    /// Token that adds the track to, or removes it from, the library; set on library and search
    /// rows that offer it.
    /// </summary>
    public string FeedbackToken { get; set; }

    /// <summary>
    /// Id of the track's entry in a playlist, needed to remove that entry.
    /// </summary>
    public string SetVideoId { get; set; }

    public override string ToString() => $"{Artist} - {Title}";
}
