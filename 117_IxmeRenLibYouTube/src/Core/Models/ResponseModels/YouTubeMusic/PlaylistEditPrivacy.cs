/*
 * Edit action that changes a playlist's privacy; the constructor sets the privacy action name and
 * stores the given privacy string as is.
 */
#nullable enable

using System;

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaylistEditPrivacy : PlaylistEditAction
{
    [JsonProperty("playlistPrivacy")]
    public string PlaylistPrivacy { get; set; }
    
    public PlaylistEditPrivacy(string privacy)
    {
        Action = "ACTION_SET_PLAYLIST_PRIVACY";
        PlaylistPrivacy = privacy;
    }
}
