/*
 * Holds the state of a form that sets up a new or edited automatic sync, and turns the user's
 * actions into commands. Each backing field feeds a bindable property that raises a change
 * notification only when the value differs. The fixed lists of sync types and periods feed the
 * pickers, and SyncOptions starts with one option for removing tracks. Create runs the delegate
 * the caller passes in, and Cancel goes back through the global navigation. The folder command
 * fills FolderPath from a given path, or from the platform's folder picker when no path is given.
 */
using IxmeRen.Abstractions.Localization;
using IxmeRen.Abstractions.Providers;
using IxmeRen.ViewModels.Enum;
using Avalonia.Platform.Storage;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;

namespace IxmeRen.ViewModels.ViewModels;

/// <summary>
/// The page that sets up a new automatic sync (or a saved one being edited): its name, type, period, start date,
/// folder and options; Create hands it to the auto-sync list.
/// </summary>
public class AutoSyncCreationViewModel : ViewModelBase
{
    private string _title = string.Empty;
    private string _syncName = string.Empty;
    private string _description = string.Empty;
    private string _folderPath = string.Empty;
    private bool _isCalendarOpen;
    private bool _isFolderVisible;
    /// <summary>
    /// The start date and sync name inputs start visible and the folder input starts hidden, until
    /// something sets these flags.
    /// </summary>
    private bool _isStartDateVisible = true;
    private bool _isSyncNameVisible = true;
    private bool _isSelected;
    /// <summary>
    /// Today's date at midnight, so a new sync starts on the current day unless the user picks
    /// another date.
    /// </summary>
    private DateTime _startDate = DateTime.Today;
    private SyncTypeOption _selectedSyncType;
    /// <summary>
    /// Starts as the enum's zero value until the picker sets it.
    /// </summary>
    private SynchronizationPeriod _selectedSynchronizationPeriod;

    /// <summary>
    /// The option that takes out of the destination's playlist what the source no longer holds.
    /// </summary>
    public const string RemoveTracksOption = "RemoveTracks";

    public AutoSyncCreationViewModel(Func<Task> create)
    {
        // Each instance gets its own copy of the single remove-tracks option. Its title and
        // description are read from the current localization once, when the page is built, and are
        // kept as plain strings.
        SyncOptions.Add(new AutoSyncOption
        {
            Key = RemoveTracksOption,
            Title = LocalizationProvider.Localization.Strings["AutoSyncRemoveTracks"],
            Description = LocalizationProvider.Localization.Strings["AutoSyncRemoveTracksDescription"]
        });
        // Create only runs the delegate handed in; nothing here checks the name, folder or date
        // first.
        CreateCommand = ReactiveCommand.CreateFromTask(create);
        // If no navigation container or main page is set, Cancel does nothing.
        CancelCommand = ReactiveCommand.Create(() => IxmeRen.ViewModels.Constants.GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
        ShowCalendarCommand = ReactiveCommand.Create(() => { IsCalendarOpen = !IsCalendarOpen; });
        ShowFolderSelection = ReactiveCommand.CreateFromTask<string>(SelectFolderAsync);
    }

    public string Title
    {
        get => _title;
        set => this.RaiseAndSetIfChanged(ref _title, value);
    }

    public string SyncName
    {
        get => _syncName;
        set => this.RaiseAndSetIfChanged(ref _syncName, value);
    }

    public string Description
    {
        get => _description;
        set => this.RaiseAndSetIfChanged(ref _description, value);
    }

    public string FolderPath
    {
        get => _folderPath;
        set => this.RaiseAndSetIfChanged(ref _folderPath, value);
    }

    public bool IsCalendarOpen
    {
        get => _isCalendarOpen;
        set => this.RaiseAndSetIfChanged(ref _isCalendarOpen, value);
    }

    public bool IsFolderVisible
    {
        get => _isFolderVisible;
        set => this.RaiseAndSetIfChanged(ref _isFolderVisible, value);
    }

    public bool IsStartDateVisible
    {
        get => _isStartDateVisible;
        set => this.RaiseAndSetIfChanged(ref _isStartDateVisible, value);
    }

    public bool IsSyncNameVisible
    {
        get => _isSyncNameVisible;
        set => this.RaiseAndSetIfChanged(ref _isSyncNameVisible, value);
    }

    public bool IsSelected
    {
        get => _isSelected;
        set => this.RaiseAndSetIfChanged(ref _isSelected, value);
    }

    public DateTime StartDate
    {
        get => _startDate;
        set => this.RaiseAndSetIfChanged(ref _startDate, value);
    }

    public IReadOnlyList<SyncTypeOption> SyncTypes { get; } = new[]
    {
        new SyncTypeOption(SyncType.Playlists, "Playlists", "Keeps playlists the same in both services"),
        new SyncTypeOption(SyncType.Albums, "Albums", "Keeps the saved albums the same in both services"),
        new SyncTypeOption(SyncType.Artists, "Artists", "Keeps the followed artists the same in both services"),
        new SyncTypeOption(SyncType.Tracks, "Tracks", "Keeps the liked tracks the same in both services")
    };

    public SyncTypeOption SelectedSyncType
    {
        get => _selectedSyncType;
        set => this.RaiseAndSetIfChanged(ref _selectedSyncType, value);
    }

    public IReadOnlyList<SynchronizationPeriod> SynchronizationPeriods { get; } = System.Enum.GetValues<SynchronizationPeriod>();

    public SynchronizationPeriod SelectedSynchronizationPeriod
    {
        get => _selectedSynchronizationPeriod;
        set => this.RaiseAndSetIfChanged(ref _selectedSynchronizationPeriod, value);
    }

    public ObservableCollection<AutoSyncOption> SyncOptions { get; } = new();

    public ReactiveCommand<Unit, Unit> CreateCommand { get; }

    public ReactiveCommand<Unit, Unit> CancelCommand { get; }

    public ReactiveCommand<Unit, Unit> ShowCalendarCommand { get; }

    /// <summary>
    /// Takes the folder given, or the one picked in the folder dialog when none is.
    /// </summary>
    public ReactiveCommand<string, Unit> ShowFolderSelection { get; }

    /// <summary>
    /// Looks up the entry for a type among the four fixed options; First throws
    /// InvalidOperationException if the type has no entry.
    /// </summary>
    public SyncTypeOption SyncTypeOptionOf(SyncType type) => SyncTypes.First(x => x.Type == type);

    private async Task SelectFolderAsync(string path)
    {
        var storageProvider = MainWindowProvider.MainWindow?.StorageProvider;
        // The picker opens only when no path was passed and a main window exists whose storage
        // provider can pick folders. Otherwise an empty path leaves everything as it is.
        if (string.IsNullOrEmpty(path) && storageProvider is { CanPickFolder: true })
        {
            var folders = await storageProvider.OpenFolderPickerAsync(new FolderPickerOpenOptions { AllowMultiple = false });
            // Picking is single-select, so only the first result matters. A cancelled dialog gives
            // an empty list, and a folder without a local path gives null; both leave path empty.
            path = folders.FirstOrDefault()?.TryGetLocalPath();
        }

        // Only a non-empty path replaces FolderPath, so cancelling the dialog keeps the previous
        // folder.
        if (!string.IsNullOrEmpty(path))
        {
            FolderPath = path;
        }
    }
}
