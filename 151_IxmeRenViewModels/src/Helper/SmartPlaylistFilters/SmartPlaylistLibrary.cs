using System;
using System.Collections.Generic;
using System.Linq;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.Helper.SmartPlaylistFilters;

/// <summary>
/// The user's library that a smart playlist's rules pick tracks from: its tracks, each once (by id, else by
/// title, artist and album), and the titles of the playlists that hold each.
/// </summary>
public class SmartPlaylistLibrary
{
    private readonly Dictionary<string, IxmeRenTrack> _tracks = new();
    private readonly Dictionary<string, List<string>> _playlists = new();

    public SmartPlaylistLibrary(IEnumerable<IxmeRenPlayList> playlists, IEnumerable<IxmeRenTrack> tracks)
    {
        foreach (var playlist in playlists)
        {
            foreach (var track in playlist.AllTracks)
            {
                var key = Add(track);
                if (!_playlists.TryGetValue(key, out var titles))
                {
                    _playlists[key] = titles = new List<string>();
                }

                titles.Add(playlist.Title);
            }
        }

        foreach (var track in tracks)
        {
            Add(track);
        }
    }

    public IReadOnlyCollection<IxmeRenTrack> Tracks => _tracks.Values;

    /// <summary>
    /// The titles of the playlists that hold the track.
    /// </summary>
    public IReadOnlyList<string> PlaylistsOf(IxmeRenTrack track) =>
        _playlists.TryGetValue(Key(track), out var titles) ? titles : Array.Empty<string>();

    private string Add(IxmeRenTrack track)
    {
        var key = Key(track);
        _tracks.TryAdd(key, track);
        return key;
    }

    private static string Key(IxmeRenTrack track) => !string.IsNullOrEmpty(track.Id)
        ? "id:" + track.Id
        : string.Join("\n", track.Title, track.Artist, track.Album).ToLowerInvariant();
}
