using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels;

/// <summary>
/// A section's tab of one kind of media items (playlists, albums, artists) or of tracks, read by the
/// section's loader; an item's tracks are read when it is opened (by the section's track loader, for
/// services that give them apart), and the tracks page shows them.
/// </summary>
public class MediaItemsTabViewModel : TabWithTracksViewModelBase
{
    private readonly Func<Task<IEnumerable<IxmeRenModelBase>>> _loadItems;
    private readonly Func<IxmeRenWithTracksBase, Task<IEnumerable<IxmeRenTrack>>> _loadTracks;

    public MediaItemsTabViewModel(string title, MediaItemKind kind, Func<Task<IEnumerable<IxmeRenModelBase>>> loadItems,
        Func<IxmeRenWithTracksBase, Task<IEnumerable<IxmeRenTrack>>> loadTracks = null) : base(title, kind + "Tab")
    {
        Kind = kind;
        _loadItems = loadItems;
        _loadTracks = loadTracks;
        PlaylistsHeaderText = title;
        TitleColumnHeader = title;
        EmptyTabText = kind == MediaItemKind.Tracks ? "No tracks" : "Nothing here yet";
        EmptyText = EmptyTabText;
        BackCommand = ReactiveCommand.Create(() =>
        {
            // Back on the list: no item is open any more (what is ticked is the list's again).
            if (kind != MediaItemKind.Tracks)
            {
                SelectedPlaylist = null;
            }

            GlobalContainer.NavigationContainer?.MainPage?.NavigateBack();
        });
    }

    public MediaItemKind Kind { get; }

    /// <summary>
    /// The page that shows an opened item's tracks (sections with their own pages give theirs).
    /// </summary>
    public string TracksPageKey { get; set; } = "Tracks";

    public override async Task LoadAsync()
    {
        var items = (await _loadItems()).ToList();
        if (Kind == MediaItemKind.Tracks)
        {
            MediaItems = new ObservableCollection<IxmeRenModelBase>();
            SelectedPlaylist = items.OfType<IxmeRenTrack>().ToIxmeRenPlaylist(Title);
        }
        else
        {
            MediaItems = new ObservableCollection<IxmeRenModelBase>(items);
        }
    }

    public override bool IsEmpty => Kind == MediaItemKind.Tracks ? Tracks.Count == 0 : base.IsEmpty;

    protected override async Task LoadTracksAsync(IxmeRenWithTracksBase item)
    {
        if (_loadTracks != null && item.AllTracks.Count == 0)
        {
            item.AllTracks = new ObservableCollection<IxmeRenTrack>(await _loadTracks(item));
        }
    }

    /// <summary>
    /// Opens an item's tracks on the tracks page.
    /// </summary>
    protected override async Task OpenItemAsync(IxmeRenWithTracksBase item)
    {
        await base.OpenItemAsync(item);
        if (item != null && Kind != MediaItemKind.Tracks)
        {
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo(TracksPageKey, this);
        }
    }
}
