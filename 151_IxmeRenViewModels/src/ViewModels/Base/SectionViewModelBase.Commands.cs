using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.CommandViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// What the section's client can do with the library for the commands on its tabs (edit, delete, sort, ...).
/// A section tells what its client can (the Can... members) and overrides what it can; the others are not
/// offered, and its tabs offer the commands that its client can carry out.
/// </summary>
public abstract partial class SectionViewModelBase
{
    private static readonly ConditionalWeakTable<TabViewModelBase, object> OfferedTabs = new();

    /// <summary>
    /// True when tracks can be added to the service's playlists.
    /// </summary>
    public virtual bool CanAddToPlaylist => CanCreatePlaylist;

    /// <summary>
    /// True when a playlist's title and description (and, with <see cref="CanEditPlaylistCover"/>, its cover)
    /// can be changed.
    /// </summary>
    public virtual bool CanEditPlaylist => false;

    public virtual bool CanEditPlaylistCover => false;

    /// <summary>
    /// Gives a playlist the title, description, cover and visibility of the edited copy.
    /// </summary>
    public virtual Task EditPlaylistAsync(IxmeRenPlayList playlist, IxmeRenPlayList edited, CancellationToken token) =>
        throw new NotSupportedException($"{Name} can't edit playlists.");

    public virtual bool CanDeletePlaylist => false;

    public virtual Task DeletePlaylistAsync(IxmeRenPlayList playlist, CancellationToken token) =>
        throw new NotSupportedException($"{Name} can't delete playlists.");

    /// <summary>
    /// True when tracks can be taken out of the service's playlists.
    /// </summary>
    public virtual bool CanRemoveTracks => false;

    /// <summary>
    /// Takes these tracks (of the playlist's list) out of the playlist.
    /// </summary>
    public virtual Task RemoveTracksFromPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token) =>
        throw new NotSupportedException($"{Name} can't remove tracks from playlists.");

    /// <summary>
    /// True when a playlist can be left without tracks.
    /// </summary>
    public virtual bool CanEmptyPlaylist => CanRemoveTracks;

    /// <summary>
    /// True when a playlist's tracks can be replaced by others or put in another order (sort, shuffle, replace).
    /// </summary>
    public virtual bool CanSetPlaylistTracks => CanRemoveTracks && CanAddToPlaylist;

    /// <summary>
    /// Makes the tracks the playlist's whole list, in their order: by default it takes all the playlist's tracks
    /// out and adds these.
    /// </summary>
    public virtual async Task SetPlaylistTracksAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        if (playlist.AllTracks.Count > 0)
        {
            await RemoveTracksFromPlaylistAsync(playlist, playlist.AllTracks.ToList(), token);
        }

        if (tracks.Count > 0)
        {
            await AddTracksToPlaylistAsync(playlist, tracks, token);
        }
    }

    public virtual bool CanEditAlbum => false;

    public virtual Task EditAlbumAsync(IxmeRenAlbum album, IxmeRenAlbum edited, CancellationToken token) =>
        throw new NotSupportedException($"{Name} can't edit albums.");

    public virtual bool CanEditTrack => false;

    /// <summary>
    /// Gives a track (of the item that holds it) the title, artist and album of the edited copy.
    /// </summary>
    public virtual Task EditTrackAsync(IxmeRenWithTracksBase item, IxmeRenTrack track, IxmeRenTrack edited,
        CancellationToken token) =>
        throw new NotSupportedException($"{Name} can't edit tracks.");

    public virtual bool CanMarkAsPlayed => false;

    public virtual Task MarkAsPlayedAsync(IReadOnlyList<IxmeRenTrack> tracks, CancellationToken token) =>
        throw new NotSupportedException($"{Name} can't mark tracks as played.");

    /// <summary>
    /// True when the service tells the tracks that are like a track ("You might also like").
    /// </summary>
    public virtual bool CanGetRelatedTracks => false;

    public virtual Task<IReadOnlyList<IxmeRenTrack>> GetRelatedTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        throw new NotSupportedException($"{Name} can't find related tracks.");

    /// <summary>
    /// True when the service's items have addresses on the web to share and to view them at.
    /// </summary>
    public virtual bool CanShare => Group is ServicesGroupKind.MusicServices or ServicesGroupKind.WebUrls;

    /// <summary>
    /// The user's library as the smart playlists read it: the playlists (with their tracks) and the tracks of
    /// the section's tabs, read where they aren't yet.
    /// </summary>
    public virtual async Task<(IReadOnlyList<IxmeRenPlayList> Playlists, IReadOnlyList<IxmeRenTrack> Tracks)> GetLibraryAsync(
        CancellationToken token)
    {
        var playlists = new List<IxmeRenPlayList>();
        var tracks = new List<IxmeRenTrack>();
        foreach (var tab in Tabs.OfType<MediaItemsTabViewModel>())
        {
            if (!tab.IsLoaded)
            {
                await tab.LoadAsync();
                tab.IsLoaded = true;
            }

            foreach (var item in tab.Kind == MediaItemKind.Tracks
                         ? new[] { tab.SelectedPlaylist }.Where(x => x != null)
                         : tab.MediaItems.OfType<IxmeRenWithTracksBase>())
            {
                token.ThrowIfCancellationRequested();
                await tab.LoadItemTracksAsync(item);
                tracks.AddRange(item.AllTracks);
                if (item is IxmeRenPlayList playlist && tab.Kind == MediaItemKind.Playlists)
                {
                    playlists.Add(playlist);
                }
            }
        }

        return (playlists, tracks);
    }

    /// <summary>
    /// Gives a tab the commands of the section, once (the first time it is selected or opened).
    /// </summary>
    protected void OfferCommands(TabViewModelBase tab)
    {
        if (OfferedTabs.TryGetValue(tab, out _))
        {
            return;
        }

        OfferedTabs.Add(tab, null);
        CreateCommands(tab);
    }

    /// <summary>
    /// The commands that a tab of the section offers: those of its kind of items that the section's client can
    /// carry out (the tab's bar and its items' menus, switched while an item is open).
    /// </summary>
    protected virtual void CreateCommands(TabViewModelBase tab)
    {
        if (tab is MediaItemsTabViewModel mediaTab)
        {
            SectionCommands.Offer(this, mediaTab);
        }
    }
}
