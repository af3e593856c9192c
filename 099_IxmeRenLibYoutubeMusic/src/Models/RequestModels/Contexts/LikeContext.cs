using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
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
    public AddToPlaylistEndpoint Target { get; }

    protected LikeContext(string playlistId, string videoId) : base(MusicClientName, MusicClientVersion)
    {
        Target = new AddToPlaylistEndpoint { PlaylistId = playlistId, VideoId = videoId };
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
