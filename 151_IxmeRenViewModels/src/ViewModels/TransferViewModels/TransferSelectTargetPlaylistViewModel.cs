/*
 * Runs the target-playlist picker as a choice that a caller awaits: SelectAsync resets the view,
 * stores the playlist loader and returns the task of a fresh TaskCompletionSource, and the
 * commands answer it through Complete. The window opens on a choice between existing playlists and
 * a new one. Asking for existing ones runs LoadAsync, which fills the list and sets the loading,
 * failed and empty flags. Ticks live on each SelectableIxmeRenModel, and the derived properties
 * are computed on read, so every change to the list, the search text or a tick must raise them by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.TransferViewModels;

/// <summary>
/// The window where the user picks the destination's playlists that a transfer writes into, or
/// asks for a new playlist. The transfer opens it with SelectAsync, which gives the playlists picked
/// (empty for a new playlist, null when cancelled).
/// </summary>
public class TransferSelectTargetPlaylistViewModel : ViewModelBase
{
    /// <summary>
    /// Every loaded playlist, whether the search shows it or not; SelectedPlaylists reads from
    /// here, so ticks hidden by the search still count.
    /// </summary>
    private readonly List<SelectableIxmeRenModel> _playlists = new();
    /// <summary>
    /// Stored by SelectAsync; LoadAsync does nothing while it is null.
    /// </summary>
    private Func<CancellationToken, Task<IEnumerable<IxmeRenPlayList>>> _loadPlaylists;
    private CancellationTokenSource _loading;
    /// <summary>
    /// TrySetResult in Complete means only the first answer reaches the caller; later commands
    /// change nothing.
    /// </summary>
    private TaskCompletionSource<IReadOnlyList<IxmeRenPlayList>> _selection;
    private SectionViewModelBase _targetSection;
    private string _searchText = string.Empty;
    private string _title = string.Empty;
    private string _message = string.Empty;
    private bool _isLoading;
    private bool _isReloading;
    private bool _isLoadFailed;
    private bool _isChoiceVisible = true;

    public TransferSelectTargetPlaylistViewModel()
    {
        SelectPlaylistCommand = ReactiveCommand.Create<SelectableIxmeRenModel>(item =>
        {
            if (item != null)
            {
                // Toggles, so a second click on the same row unticks it.
                item.IsSelected = !item.IsSelected;
                RaiseSelectionChanged();
            }
        });
        SelectAllCommand = ReactiveCommand.Create(() =>
        {
            // Acts on the shown rows only: if all of them are ticked they are all unticked, else
            // all are ticked; with 2 of 3 shown rows ticked, all 3 become ticked. Hidden rows keep
            // their state.
            var select = !IsAllSelected;
            foreach (var item in FilteredPlaylists)
            {
                item.IsSelected = select;
            }

            RaiseSelectionChanged();
        });
        SelectExistingPlaylistCommand = ReactiveCommand.CreateFromTask(() => LoadAsync(false));
        // An empty list, not null, tells the caller to create a new playlist; null, from
        // CancelCommand, means cancelled.
        CreateNewPlaylistCommand = ReactiveCommand.Create(() => Complete(Array.Empty<IxmeRenPlayList>()));
        // Takes the ticked playlists from the whole list, including those the current search
        // hides.
        ConfirmCommand = ReactiveCommand.Create(() =>
            Complete(SelectedPlaylists.Select(x => (IxmeRenPlayList)x.Model).ToList()));
        ReloadCommand = ReactiveCommand.CreateFromTask(() => LoadAsync(true));
        CancelLoadingCommand = ReactiveCommand.Create(() => _loading?.Cancel());
        CancelCommand = ReactiveCommand.Create(() => Complete(null));
    }

    public SectionViewModelBase TargetSection
    {
        get => _targetSection;
        private set => SetProperty(ref _targetSection, value);
    }

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public string Message
    {
        get => _message;
        set => SetProperty(ref _message, value);
    }

    /// <summary>
    /// Computed from TargetSection, so SelectAsync raises it by name after setting the section.
    /// </summary>
    public string ImageUrl => TargetSection?.ServiceInfo.LogoClass ?? string.Empty;

    public string SearchText
    {
        get => _searchText;
        set
        {
            // Null becomes empty, so the filter below never trims null.
            SetProperty(ref _searchText, value ?? string.Empty);
            this.RaisePropertyChanged(nameof(FilteredPlaylists));
            RaiseSelectionChanged();
        }
    }

    /// <summary>
    /// Rebuilt on each read: a blank search shows every playlist, otherwise those whose title holds
    /// the trimmed text, ignoring case.
    /// </summary>
    public IReadOnlyList<SelectableIxmeRenModel> FilteredPlaylists => _playlists
        .Where(x => string.IsNullOrWhiteSpace(SearchText)
                    || x.Model.Title.Contains(SearchText.Trim(), StringComparison.OrdinalIgnoreCase))
        .ToList();

    public IReadOnlyList<SelectableIxmeRenModel> SelectedPlaylists => _playlists.Where(x => x.IsSelected).ToList();

    /// <summary>
    /// False for an empty filtered list, so select-all doesn't show as ticked when nothing is
    /// shown.
    /// </summary>
    public bool IsAllSelected => FilteredPlaylists.Count > 0 && FilteredPlaylists.All(x => x.IsSelected);

    public bool IsSelectAllEnabled => FilteredPlaylists.Count > 0;

    public bool IsConfirmEnabled => SelectedPlaylists.Count > 0;

    public bool CanSelect => !IsLoading;

    /// <summary>
    /// With the choice hidden and no load running or failed, exactly one of IsEmpty and
    /// IsPlaylistsVisible holds, by whether the list has rows.
    /// </summary>
    public bool IsEmpty => !IsChoiceVisible && !IsLoading && !IsLoadFailed && _playlists.Count == 0;

    public bool IsPlaylistsVisible => !IsChoiceVisible && !IsLoading && !IsLoadFailed && _playlists.Count > 0;

    public bool IsTracksCountHidden { get; set; }

    public bool IsChoiceVisible
    {
        get => _isChoiceVisible;
        private set => SetProperty(ref _isChoiceVisible, value);
    }

    public bool IsLoading
    {
        get => _isLoading;
        private set => SetProperty(ref _isLoading, value);
    }

    public bool IsReloading
    {
        get => _isReloading;
        private set => SetProperty(ref _isReloading, value);
    }

    public bool IsLoadFailed
    {
        get => _isLoadFailed;
        private set => SetProperty(ref _isLoadFailed, value);
    }

    public ReactiveCommand<SelectableIxmeRenModel, Unit> SelectPlaylistCommand { get; }
    public ReactiveCommand<Unit, Unit> SelectAllCommand { get; }
    public ReactiveCommand<Unit, Unit> SelectExistingPlaylistCommand { get; }
    public ReactiveCommand<Unit, Unit> CreateNewPlaylistCommand { get; }
    public ReactiveCommand<Unit, Unit> ConfirmCommand { get; }
    public ReactiveCommand<Unit, Unit> ReloadCommand { get; }
    public ReactiveCommand<Unit, Unit> CancelLoadingCommand { get; }
    public ReactiveCommand<Unit, Unit> CancelCommand { get; }

    /// <summary>
    /// Offers the destination's playlists (read by loadPlaylists when the user asks for them) and
    /// completes with the user's choice.
    /// </summary>
    public Task<IReadOnlyList<IxmeRenPlayList>> SelectAsync(SectionViewModelBase targetSection,
        Func<CancellationToken, Task<IEnumerable<IxmeRenPlayList>>> loadPlaylists)
    {
        TargetSection = targetSection;
        _loadPlaylists = loadPlaylists;
        // Setting SearchText below also raises the filtered list and the selection properties for
        // this emptied list.
        _playlists.Clear();
        IsChoiceVisible = true;
        IsLoadFailed = false;
        SearchText = string.Empty;
        this.RaisePropertyChanged(nameof(IsEmpty));
        this.RaisePropertyChanged(nameof(IsPlaylistsVisible));
        _selection = new TaskCompletionSource<IReadOnlyList<IxmeRenPlayList>>();
        this.RaisePropertyChanged(nameof(ImageUrl));
        return _selection.Task;
    }

    private async Task LoadAsync(bool isReload)
    {
        if (_loadPlaylists == null)
        {
            return;
        }

        IsChoiceVisible = false;
        IsReloading = isReload;
        IsLoading = true;
        IsLoadFailed = false;
        // A fresh source per load, so a reload starts with an uncancelled token; Complete and
        // CancelLoadingCommand cancel this latest one.
        _loading = new CancellationTokenSource();
        try
        {
            var playlists = await _loadPlaylists(_loading.Token);
            // Replaced only once the loader returns, so a failed or cancelled load leaves the
            // earlier rows in place.
            _playlists.Clear();
            _playlists.AddRange(playlists.Select(x => new SelectableIxmeRenModel(x)));
        }
        catch (OperationCanceledException)
        {
            // A cancelled load goes back to the choice of existing or new playlist instead of the
            // failed state.
            IsChoiceVisible = true;
        }
        catch (Exception)
        {
            // From the failed state, ReloadCommand runs LoadAsync again with isReload true.
            IsLoadFailed = true;
        }
        finally
        {
            IsLoading = false;
            IsReloading = false;
            this.RaisePropertyChanged(nameof(FilteredPlaylists));
            this.RaisePropertyChanged(nameof(IsEmpty));
            this.RaisePropertyChanged(nameof(IsPlaylistsVisible));
            this.RaisePropertyChanged(nameof(CanSelect));
            RaiseSelectionChanged();
        }
    }

    private void Complete(IReadOnlyList<IxmeRenPlayList> playlists)
    {
        // Stops a load still running before answering; _selection is null only before the first
        // SelectAsync.
        _loading?.Cancel();
        _selection?.TrySetResult(playlists);
    }

    private void RaiseSelectionChanged()
    {
        // These four have no backing field and are read from the list each time, so they must be
        // raised after any tick, list or filter change.
        this.RaisePropertyChanged(nameof(SelectedPlaylists));
        this.RaisePropertyChanged(nameof(IsAllSelected));
        this.RaisePropertyChanged(nameof(IsSelectAllEnabled));
        this.RaisePropertyChanged(nameof(IsConfirmEnabled));
    }
}
