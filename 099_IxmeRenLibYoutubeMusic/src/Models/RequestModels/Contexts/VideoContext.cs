using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;

/// <summary>
/// Body of the calls about one video: the watch page (next) and the player.
/// </summary>
public class VideoContext : BaseContext
{
    [JsonProperty("videoId")]
    public string VideoId { get; }

    public VideoContext(string videoId) : base(MusicClientName, MusicClientVersion)
    {
        VideoId = videoId;
    }
}
