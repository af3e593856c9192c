using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.MediaServers;

/// <summary>
/// The commands on the server's playlists that 013 carries out: deleting a playlist and taking tracks out of it
/// (so emptying, sorting, shuffling and replacing its tracks: all out, then the new list in). 013 has no call that
/// renames a playlist, so a playlist isn't edited here.
/// </summary>
public partial class EmbyJellyfinSectionViewModel
{
    public override bool CanDeletePlaylist => true;

    public override bool CanRemoveTracks => true;

    public override async Task DeletePlaylistAsync(IxmeRenPlayList playlist, CancellationToken token) =>
        await (await ApiAsync()).PlaylistEndpoint.DeletePlaylist(playlist.Id);

    /// <summary>
    /// 013 takes every entry of a track out of the playlist: where another entry of a track taken out stays (a
    /// duplicate), the playlist is given the tracks that stay instead.
    /// </summary>
    public override async Task RemoveTracksFromPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        var kept = playlist.AllTracks.Where(x => !tracks.Contains(x)).ToList();
        if (kept.Any(x => tracks.Any(track => track.Id == x.Id)))
        {
            await SetPlaylistTracksAsync(playlist, kept, token);
            return;
        }

        await (await ApiAsync()).PlaylistEndpoint.DeleteTracksFromPlaylist(playlist.Id, tracks.Select(x => x.Id).Distinct().ToList());
    }
}
