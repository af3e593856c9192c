using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Plex.Models.PlaylistModels;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.MediaServers;

/// <summary>
/// The commands on the server's playlists that 001 carries out: editing a playlist's title, description and cover,
/// deleting it and taking tracks out of it (so sorting, shuffling and replacing its tracks: all out, then the new
/// list in). Plex makes a playlist with its first tracks, so none is made or left empty here.
/// </summary>
public partial class PlexSectionViewModel
{
    public override bool CanEditPlaylist => true;

    public override bool CanEditPlaylistCover => true;

    public override bool CanDeletePlaylist => true;

    public override bool CanRemoveTracks => true;

    public override bool CanEmptyPlaylist => false;

    /// <summary>
    /// The title and description; the cover where an image file was picked.
    /// </summary>
    public override async Task EditPlaylistAsync(IxmeRenPlayList playlist, IxmeRenPlayList edited, CancellationToken token)
    {
        var serverPlaylist = ServerPlaylist(playlist);
        await _api.LocalMusic.UpdatePlaylist(serverPlaylist, edited.Description ?? string.Empty, edited.Title);
        if (edited.ImageUrl != playlist.ImageUrl && File.Exists(edited.ImageUrl))
        {
            await _api.LocalMusic.UpdatePlaylistCover(serverPlaylist, await File.ReadAllBytesAsync(edited.ImageUrl, token));
        }
    }

    public override Task DeletePlaylistAsync(IxmeRenPlayList playlist, CancellationToken token) =>
        _api.LocalMusic.DeletePlaylist(ServerPlaylist(playlist));

    /// <summary>
    /// Plex takes a playlist's entries out by their entry ids: each track's entry at its place in the playlist,
    /// else the first entry of the track not taken yet.
    /// </summary>
    public override async Task RemoveTracksFromPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        var serverPlaylist = ServerPlaylist(playlist);
        var entries = await _api.LocalMusic.GetTracksInLocalPlaylist(serverPlaylist);
        var taken = new HashSet<int>();
        foreach (var track in tracks)
        {
            var index = playlist.AllTracks.IndexOf(track);
            if (index < 0 || index >= entries.Count || entries[index].RatingKey != track.Id || taken.Contains(index))
            {
                index = Enumerable.Range(0, entries.Count)
                    .FirstOrDefault(x => entries[x].RatingKey == track.Id && !taken.Contains(x), -1);
            }

            if (index >= 0)
            {
                taken.Add(index);
            }
        }

        await _api.LocalMusic.RemoveItemFromPlaylist(serverPlaylist, taken.Select(x => entries[x].PlaylistItemID));
    }

    private Playlist ServerPlaylist(IxmeRenPlayList playlist) =>
        _playlists.TryGetValue(playlist.Id ?? string.Empty, out var serverPlaylist)
            ? serverPlaylist
            : throw new InvalidOperationException($"'{playlist.Title}' is not a playlist of the Plex server.");
}
