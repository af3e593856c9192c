/*
 * Edit action that sets a playlist description; the constructor fixes Action, and its nullable
 * parameter lets a null description be sent.
 */
#nullable enable

using System;

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaylistEditDescription : PlaylistEditAction
{
    [JsonProperty("playlistDescription")]
    public string? PlaylistDescription { get; set; }

    public PlaylistEditDescription(string? desk)
    {
        Action = "ACTION_SET_PLAYLIST_DESCRIPTION";
        PlaylistDescription = desk;
    }
}
