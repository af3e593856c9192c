/*
 * Edit action that renames a playlist; the constructor sets the rename action name, so
 * serialization writes both action and playlistName.
 */
#nullable enable

using System;

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaylistEditName : PlaylistEditAction
{
    [JsonProperty("playlistName")]
    public string PlaylistName { get; set; }
    
    public PlaylistEditName(string name)
    {
        Action = "ACTION_SET_PLAYLIST_NAME";
        PlaylistName = name;
    }
}
