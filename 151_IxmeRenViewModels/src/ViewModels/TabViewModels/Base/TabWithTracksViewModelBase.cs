using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Collections;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Helper.MediaItemsVisibility;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

/// <summary>
/// A tab that lists media items (playlists, albums, artists, genres) and the tracks of the one that
/// is open.
/// </summary>
public abstract class TabWithTracksViewModelBase : TabViewModelBase
{
    private ObservableCollection<IxmeRenModelBase> _mediaItems = new();
    private IxmeRenWithTracksBase _selectedPlaylist;
    private ObservableCollection<IxmeRenTrack> _tracks = new();
    private string _emptyTabText = string.Empty;

    protected TabWithTracksViewModelBase(string title = null, string contentClass = null) : base(title, contentClass)
    {
        SelectPlaylistCommand = ReactiveCommand.CreateFromTask<IxmeRenWithTracksBase>(OpenItemAsync);
        OpenPlaylistCommand = SelectPlaylistCommand;
        OpenAlbumCommand = SelectPlaylistCommand;
        OpenItemCommand = SelectPlaylistCommand;
        SelectAllInSelectedMediaItemHotkey = ReactiveCommand.Create(() => SelectAll(!IsAllSelected));
        SelectAllTracksCommand = SelectAllInSelectedMediaItemHotkey;
        SortingContext = new SortingContext(() => SelectedPlaylist != null ? Tracks : MediaItems);
        this.WhenAnyValue(x => x.IsLoading).Subscribe(_ => this.RaisePropertyChanged(nameof(IsEmptyTabVisible)));
    }

    /// <summary>
    /// The media items of the tab, of the tab's kind.
    /// </summary>
    public ObservableCollection<IxmeRenModelBase> MediaItems
    {
        get => _mediaItems;
        set
        {
            Watch(_mediaItems, false);
            SetProperty(ref _mediaItems, value ?? new ObservableCollection<IxmeRenModelBase>());
            Watch(_mediaItems, true);
            UpdateSelectionInfo();
            this.RaisePropertyChanged(nameof(Items));
            this.RaisePropertyChanged(nameof(Playlists));
            this.RaisePropertyChanged(nameof(Albums));
            this.RaisePropertyChanged(nameof(Artists));
            this.RaisePropertyChanged(nameof(IsEmpty));
            this.RaisePropertyChanged(nameof(IsEmptyTabVisible));
        }
    }

    public IEnumerable Items => MediaItems;
    public Models.ServicesModels.ServiceInfo ImageProvider => Service;
    public IEnumerable Playlists => MediaItems.OfType<IxmeRenPlayList>();
    public IEnumerable Albums => MediaItems.OfType<IxmeRenAlbum>();
    public IEnumerable Artists => MediaItems.OfType<IxmeRenArtist>();

    public IxmeRenWithTracksBase SelectedPlaylist
    {
        get => _selectedPlaylist;
        set
        {
            SetProperty(ref _selectedPlaylist, value);
            Tracks = value?.AllTracks ?? new ObservableCollection<IxmeRenTrack>();
        }
    }

    public ObservableCollection<IxmeRenTrack> Tracks
    {
        get => _tracks;
        set
        {
            Watch(_tracks, false);
            SetProperty(ref _tracks, value ?? new ObservableCollection<IxmeRenTrack>());
            Watch(_tracks, true);
            UpdateSelectionInfo();
            this.RaisePropertyChanged(nameof(FilteredTracks));
            this.RaisePropertyChanged(nameof(IsEmpty));
            this.RaisePropertyChanged(nameof(IsEmptyTabVisible));
        }
    }

    /// <summary>
    /// The open item's tracks that hold the search text in their title, artist or album.
    /// </summary>
    public IEnumerable FilteredTracks => string.IsNullOrWhiteSpace(SearchText)
        ? Tracks
        : Tracks.Where(x => x.FullName.Contains(SearchText, System.StringComparison.OrdinalIgnoreCase)).ToList();

    public VisibilityOfMediaItemInfo VisibilityOfMediaItemInfo { get; } = new();
    public VisibilityOfMediaItemInfo ColumnsVisibility => VisibilityOfMediaItemInfo;
    public VisibilityOfMediaItemInfo DisplayOptions => VisibilityOfMediaItemInfo;

    public string PlaylistsHeaderText { get; protected set; } = string.Empty;
    public string TitleColumnHeader { get; protected set; } = string.Empty;
    public string HeaderClass { get; protected set; } = string.Empty;
    public bool HasPlaylistOptions => IsOptionsVisible;
    public bool IsItemOptionsVisible => IsOptionsVisible;
    public bool IsMenuAvailable => IsOptionsVisible;

    public string EmptyTabText
    {
        get => _emptyTabText;
        set => SetProperty(ref _emptyTabText, value);
    }

    public override bool IsEmpty => MediaItems.Count == 0;
    public bool IsEmptyTabVisible => !IsLoading && IsEmpty;

    /// <summary>
    /// The main view's view model: the pages that show a tab of tracks bind their side bar to it.
    /// </summary>
    public MainViewModel ShellData => GlobalContainer.MainVm;
    public MainViewModel ServiceSidebarViewModel => ShellData;

    public ReactiveCommand<IxmeRenWithTracksBase, Unit> SelectPlaylistCommand { get; }
    public ReactiveCommand<IxmeRenWithTracksBase, Unit> OpenPlaylistCommand { get; }
    public ReactiveCommand<IxmeRenWithTracksBase, Unit> OpenAlbumCommand { get; }
    public ReactiveCommand<IxmeRenWithTracksBase, Unit> OpenItemCommand { get; }
    public ReactiveCommand<Unit, Unit> SelectAllInSelectedMediaItemHotkey { get; }
    public ReactiveCommand<Unit, Unit> SelectAllTracksCommand { get; }

    /// <summary>
    /// Opens a media item: its tracks are loaded by LoadTracksAsync (services that load them lazily
    /// override it) and shown.
    /// </summary>
    protected virtual async Task OpenItemAsync(IxmeRenWithTracksBase item)
    {
        if (item == null)
        {
            return;
        }

        IsLoading = true;
        try
        {
            await LoadTracksAsync(item);
            SelectedPlaylist = item;
        }
        finally
        {
            IsLoading = false;
        }
    }

    protected virtual Task LoadTracksAsync(IxmeRenWithTracksBase item) => Task.CompletedTask;

    /// <summary>
    /// Reads an item's tracks where they aren't yet (a command on an item that wasn't opened).
    /// </summary>
    public Task LoadItemTracksAsync(IxmeRenWithTracksBase item) => LoadTracksAsync(item);

    /// <summary>
    /// With an item open, selects its tracks; else the media items.
    /// </summary>
    protected override void SelectAll(bool isSelected)
    {
        base.SelectAll(isSelected);
        if (SelectedPlaylist != null)
        {
            foreach (var track in Tracks)
            {
                track.IsSelected = isSelected;
            }
        }
        else
        {
            foreach (var item in MediaItems)
            {
                item.IsSelected = isSelected;
            }
        }

        UpdateSelectionInfo();
    }

    /// <summary>
    /// Counts what is selected: the open item's tracks, else the media items.
    /// </summary>
    protected override void OnItemClicked(IxmeRenTrack track)
    {
        base.OnItemClicked(track);
        UpdateSelectionInfo();
    }

    protected void UpdateSelectionInfo()
    {
        IList<IxmeRenModelBase> items = SelectedPlaylist != null ? Tracks.ToList<IxmeRenModelBase>() : MediaItems;
        SelectionInfo.Count = items.Count(x => x.IsSelected);
        IsAllSelected = items.Count > 0 && SelectionInfo.Count == items.Count;
    }

    /// <summary>
    /// What is ticked, as items with their tracks: with an item open, one item of its ticked tracks; else the
    /// ticked items, their tracks read where they aren't yet.
    /// </summary>
    public async Task<IReadOnlyList<IxmeRenWithTracksBase>> GetSelectedItemsAsync()
    {
        if (SelectedPlaylist != null)
        {
            var tracks = Tracks.Where(x => x.IsSelected).ToList();
            if (tracks.Count == 0)
            {
                return Array.Empty<IxmeRenWithTracksBase>();
            }

            var item = new IxmeRenPlayList
            {
                Id = SelectedPlaylist.Id, Title = SelectedPlaylist.Title, Description = SelectedPlaylist.Description,
                Url = SelectedPlaylist.Url, ImageUrl = SelectedPlaylist.ImageUrl,
                AllTracks = new ObservableCollection<IxmeRenTrack>(tracks)
            };
            return new[] { item };
        }

        var items = MediaItems.OfType<IxmeRenWithTracksBase>().Where(x => x.IsSelected).ToList();
        foreach (var item in items)
        {
            await LoadTracksAsync(item);
        }

        return items;
    }

    /// <summary>
    /// Follows the ticks of the items (their check boxes) into the selection info.
    /// </summary>
    private void Watch(IEnumerable<IxmeRenModelBase> items, bool watch)
    {
        foreach (var item in items)
        {
            item.PropertyChanged -= OnItemPropertyChanged;
            if (watch)
            {
                item.PropertyChanged += OnItemPropertyChanged;
            }
        }
    }

    private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(IxmeRenModelBase.IsSelected))
        {
            UpdateSelectionInfo();
        }
    }

    protected override void OnSearchTextChanged(string searchText)
    {
        this.RaisePropertyChanged(nameof(FilteredTracks));
    }
}
