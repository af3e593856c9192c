/*
 * Playlist response item with an inherited error. Only playlistId has an explicit JSON name, and
 * the other properties bind by Newtonsoft's default name matching. ToString returns Title, which
 * can be null.
 */
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems;

public class YoutubePlaylist: YoutubeModelItem
{
    [JsonProperty("playlistId")]
    public string PlaylistId { get; set; }

    public string Title { get; set; }
    public string Description { get; set; }

    public string ThumbnailUrl { get; set; }

    public string Artist { get; set; }

    public override string ToString() => Title;
}
