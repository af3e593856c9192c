using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;

/// <summary>
/// Body of the like/like, like/removelike and like/dislike calls: the target is a video or a
/// playlist (an album's playlist id).
/// </summary>
public class LikeContext : BaseContext
{
    [JsonProperty("target")]
    public LikeTarget Target { get; }

    protected LikeContext(string playlistId, string videoId) : base(MusicClientName, MusicClientVersion)
    {
        Target = new LikeTarget { PlaylistId = playlistId, VideoId = videoId };
    }

    public static LikeContext ForVideo(string videoId) => new(null, videoId);
}

/// <summary>
/// Likes an album, which saves it to the library.
/// </summary>
public class AddAlbumContext : LikeContext
{
    public AddAlbumContext(string playlistId) : base(playlistId, null)
    {
    }
}

/// <summary>
/// Removes the like of an album, which drops it from the library.
/// </summary>
public class RemoveAlbumContext : LikeContext
{
    public RemoveAlbumContext(string playlistId) : base(playlistId, null)
    {
    }
}

/// <summary>
/// What a like names: only the id that is set is sent.
/// </summary>
public class LikeTarget
{
    [JsonProperty("playlistId", NullValueHandling = NullValueHandling.Ignore)]
    public string PlaylistId { get; set; }

    [JsonProperty("videoId", NullValueHandling = NullValueHandling.Ignore)]
    public string VideoId { get; set; }
}
