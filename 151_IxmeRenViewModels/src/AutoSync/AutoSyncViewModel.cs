using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Abstractions.Localization;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.AutosyncViewModels.MySyncs;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.Files;
using IxmeRen.ViewModels.Models.AutoSyncModels;
using IxmeRen.ViewModels.Models.AutoSyncModels.ReportModels;
using IxmeRen.ViewModels.Models.Filter;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.TransferHistory;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.ViewModels.ViewModels.SectionViewModels.Dj;
using ReactiveUI;

namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// The automatic syncs: the saved ones (Paths.AutoSyncModels), the list the user filters by text, tags and
/// columns, setting up a new one (the sides on the selection page, then the creation page) or editing one, their
/// export and import, and their runs (in the other part of this class).
/// </summary>
public partial class AutoSyncViewModel : AutoSyncPageViewModelBase
{
    /// <summary>
    /// The columns of the syncs' table that filter, by the property they show.
    /// </summary>
    private static readonly string[] FilteredColumns =
    {
        nameof(AutoSyncModel.From), nameof(AutoSyncModel.SourceAccountIdentifier), nameof(AutoSyncModel.To),
        nameof(AutoSyncModel.DestinationAccountIdentifier), nameof(AutoSyncModel.Name),
        nameof(AutoSyncModel.SourcePlaylistTitle), nameof(AutoSyncModel.DestinationPlaylistTitle),
        nameof(AutoSyncModel.NextSynchronization), nameof(AutoSyncModel.LastSynchronized)
    };

    private static readonly IxmeRenFileType JsonFileType = new("JSON", "json");

    private readonly MainViewModel _mainViewModel;
    private readonly IReadOnlyList<SectionViewModelBase> _sections;
    private readonly Dictionary<string, FilterResult> _columnFilters = new();
    private string _searchText = string.Empty;
    private bool _isFiltersPopupOpen;
    private AutoSyncResult _result;
    private AutoSyncModel _edited;
    private Dictionary<string, List<FilterItem>> _filterLists = new Dictionary<string, List<FilterItem>>();

    /// <summary>
    /// The syncs of the program's sections (the main view model's), or of the sections given.
    /// </summary>
    public AutoSyncViewModel(MainViewModel mainViewModel, IReadOnlyList<SectionViewModelBase> sections = null)
    {
        _mainViewModel = mainViewModel;
        _sections = sections ?? mainViewModel?.Sections ?? Array.Empty<SectionViewModelBase>();
        ShowFiltersCommand = ReactiveCommand.Create(() => { IsFiltersPopupOpen = !IsFiltersPopupOpen; });
        ClearFiltersCommand = ReactiveCommand.Create(() =>
        {
            SelectedTags.Clear();
            _columnFilters.Clear();
            SearchText = string.Empty;
            BuildFilterLists();
            ApplyFilter();
        });
        SelectTag = ReactiveCommand.Create<AutoSyncTag>(tag =>
        {
            if (tag != null && !SelectedTags.Contains(tag))
            {
                SelectedTags.Add(tag);
            }
        });
        DeselectTag = ReactiveCommand.Create<AutoSyncTag>(tag => SelectedTags.Remove(tag));
        SelectModelCommand = ReactiveCommand.Create<AutoSyncModel>(model =>
        {
            if (model != null)
            {
                model.IsSelected = !model.IsSelected;
            }
        });
        // The header check box hands in its new state.
        SelectAllModelsCommand = ReactiveCommand.Create<bool?>(isChecked =>
        {
            var select = isChecked ?? !IsAllModelsSelected;
            foreach (var model in VisibleAutoSyncModels)
            {
                model.IsSelected = select;
            }
        });
        ApplyFilterCommand = ReactiveCommand.Create<FilterResult>(ApplyColumnFilter);
        DeleteSelected = ReactiveCommand.Create(() =>
        {
            foreach (var model in AutoSyncModels.Where(x => x.IsSelected).ToList())
            {
                AutoSyncModels.Remove(model);
            }

            Save();
            ApplyFilter();
        });
        AddAutoSyncCommand = ReactiveCommand.Create(() =>
        {
            _edited = null;
            Creation.Clear();
            Navigate("AutoSyncSynchronizationItemsSelectionPage");
        });
        EditSelected = ReactiveCommand.CreateFromTask(EditSelectedAsync);
        StartSelectedAutoSync = ReactiveCommand.CreateFromTask(StartSelectedAsync);
        ExportCommand = ReactiveCommand.CreateFromTask<string>(ExportAsync);
        ImportCommand = ReactiveCommand.CreateFromTask<string>(ImportAsync);
        ShowDetailsCommand = ReactiveCommand.Create<AutoSyncModel>(ShowDetails);
        ModelCommands = new[] { new TransferHistoryDropdownCommand(LocalizationProvider.Localization.Strings["AutoSyncDetails"], ShowDetailsCommand) };
        SelectedTags.CollectionChanged += (_, _) => ApplyFilter();
        AutoSyncModels.CollectionChanged += (_, _) => BuildFilterLists();
        MySyncs = new MySyncsViewModel { ParentViewModel = this };
        AutoSyncCreationViewModel = new AutoSyncCreationViewModel(CreateAsync);
        AutoSyncCreationViewModel.WhenAnyValue(x => x.SelectedSyncType).Subscribe(option =>
        {
            if (option != null)
            {
                SelectedSyncType = option.Type;
            }
        });
        Creation = mainViewModel?.AutoSyncModel ?? new AutoSyncCreationModel();
        Creation.Initialize(this, mainViewModel, _sections);
        this.WhenAnyValue(x => x.SelectedSyncType).Subscribe(_ => ApplyFilter());
    }

    /// <summary>
    /// The "my syncs" page's list, which hands its new syncs to this view model.
    /// </summary>
    public MySyncsViewModel MySyncs { get; }

    public AutoSyncCreationViewModel AutoSyncCreationViewModel { get; }

    /// <summary>
    /// The sides of the sync being set up (the main view model's AutoSyncModel).
    /// </summary>
    public AutoSyncCreationModel Creation { get; }

    /// <summary>
    /// The items of each sync type that the selection page lists.
    /// </summary>
    public AutoSyncItemsLists Playlists { get; } = new();
    public AutoSyncItemsLists Albums { get; } = new();
    public AutoSyncItemsLists Artists { get; } = new();
    public AutoSyncItemsLists Tracks { get; } = new();

    public AutoSyncItemsLists ItemsOf(SyncType type) => type switch
    {
        SyncType.Albums => Albums,
        SyncType.Artists => Artists,
        SyncType.Tracks => Tracks,
        _ => Playlists
    };

    /// <summary>
    /// Every saved sync.
    /// </summary>
    public ObservableCollection<AutoSyncModel> AutoSyncModels { get; } = new();

    /// <summary>
    /// The syncs of the type shown that the search text, tags and column filters let through.
    /// </summary>
    public ObservableCollection<AutoSyncModel> VisibleAutoSyncModels { get; } = new();

    public ObservableCollection<AutoSyncModel> AutosyncModels => VisibleAutoSyncModels;

    public IEnumerable<AutoSyncTag> AvailableTags =>
        AutoSyncModels.SelectMany(x => new[] { x.From, x.To }).Where(x => !string.IsNullOrEmpty(x)).Distinct().Select(x => new AutoSyncTag(x));

    public ObservableCollection<AutoSyncTag> SelectedTags { get; } = new();

    /// <summary>
    /// Each filtered column's values (its filter's list), by the property the column shows.
    /// </summary>
    public Dictionary<string, List<FilterItem>> FilterLists
    {
        get => _filterLists;
        private set => SetProperty(ref _filterLists, value);
    }

    /// <summary>
    /// What a sync's row offers in its drop-down.
    /// </summary>
    public IReadOnlyList<TransferHistoryDropdownCommand> ModelCommands { get; }

    public string SearchText
    {
        get => _searchText;
        set
        {
            if (SetProperty(ref _searchText, value ?? string.Empty))
            {
                ApplyFilter();
            }
        }
    }

    public bool IsFiltersPopupOpen
    {
        get => _isFiltersPopupOpen;
        set => SetProperty(ref _isFiltersPopupOpen, value);
    }

    /// <summary>
    /// The last run's changes, shown by the result page.
    /// </summary>
    public AutoSyncResult Result
    {
        get => _result;
        set => SetProperty(ref _result, value);
    }

    public bool IsAnyAutoSyncSelected => AutoSyncModels.Any(x => x.IsSelected);

    public bool IsAllModelsSelected => VisibleAutoSyncModels.Count > 0 && VisibleAutoSyncModels.All(x => x.IsSelected);

    public ReactiveCommand<Unit, Unit> ShowFiltersCommand { get; }
    public ReactiveCommand<Unit, Unit> ClearFiltersCommand { get; }
    public ReactiveCommand<AutoSyncTag, Unit> SelectTag { get; }
    public ReactiveCommand<AutoSyncTag, Unit> DeselectTag { get; }
    public ReactiveCommand<AutoSyncModel, Unit> SelectModelCommand { get; }
    public ReactiveCommand<bool?, Unit> SelectAllModelsCommand { get; }

    /// <summary>
    /// A column's filter: the values checked in its list and its search text.
    /// </summary>
    public ReactiveCommand<FilterResult, Unit> ApplyFilterCommand { get; }
    public ReactiveCommand<Unit, Unit> DeleteSelected { get; }
    public ReactiveCommand<Unit, Unit> AddAutoSyncCommand { get; }
    public ReactiveCommand<Unit, Unit> EditSelected { get; }
    public ReactiveCommand<Unit, Unit> StartSelectedAutoSync { get; }

    /// <summary>
    /// Export and import the syncs as a JSON file: the path given, else the one picked in the file dialog.
    /// </summary>
    public ReactiveCommand<string, Unit> ExportCommand { get; }
    public ReactiveCommand<string, Unit> ImportCommand { get; }

    /// <summary>
    /// Opens a sync's details window.
    /// </summary>
    public ReactiveCommand<AutoSyncModel, Unit> ShowDetailsCommand { get; }

    /// <summary>
    /// Adds a sync to the list (saved by the caller).
    /// </summary>
    private void Add(AutoSyncModel model)
    {
        model.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(AutoSyncModel.IsSelected))
            {
                this.RaisePropertyChanged(nameof(IsAnyAutoSyncSelected));
                this.RaisePropertyChanged(nameof(IsAllModelsSelected));
            }
        };
        AutoSyncModels.Add(model);
    }

    private void Save()
    {
        AutoSyncJson.Save(Paths.AutoSyncModels, AutoSyncModels.ToList());
        this.RaisePropertyChanged(nameof(AvailableTags));
        BuildFilterLists();
    }

    /// <summary>
    /// Goes on from the selection page to the creation page, with the sync type chosen and a name from the item.
    /// </summary>
    public Task OpenCreationPageAsync()
    {
        var creation = AutoSyncCreationViewModel;
        creation.SelectedSyncType = creation.SyncTypeOptionOf(SelectedSyncType);
        if (_edited == null)
        {
            creation.SyncName = Creation.SourceModel.SelectedSourceItem?.Title ?? Creation.SourceModel.SelectedService?.ServiceName;
            creation.Description = string.Empty;
            creation.FolderPath = string.Empty;
            creation.StartDate = DateTime.Today;
            creation.SelectedSynchronizationPeriod = SynchronizationPeriod.Day;
            foreach (var option in creation.SyncOptions)
            {
                option.IsSelected = false;
            }
        }

        creation.IsFolderVisible = Creation.DestinationModel.SelectedService?.Section is DjSectionViewModel;
        Navigate("AutoSyncCreationPage");
        return Task.CompletedTask;
    }

    /// <summary>
    /// The creation page filled in with the selected sync, whose Create then saves it in its place.
    /// </summary>
    private async Task EditSelectedAsync()
    {
        var model = AutoSyncModels.FirstOrDefault(x => x.IsSelected);
        if (model == null)
        {
            return;
        }

        _edited = model;
        await Creation.FillAsync(model);
        var creation = AutoSyncCreationViewModel;
        creation.SyncName = model.Name;
        creation.Description = model.Description;
        creation.FolderPath = model.FolderPath;
        creation.StartDate = model.StartDate;
        creation.SelectedSynchronizationPeriod = System.Enum.GetValues<SynchronizationPeriod>()
            .FirstOrDefault(x => PeriodOf(x) == model.SynchronizationPeriod);
        foreach (var option in creation.SyncOptions)
        {
            option.IsSelected = model.Options.Contains(option.Key);
        }

        await OpenCreationPageAsync();
    }

    /// <summary>
    /// Makes the sync of the creation page (or the edited one) from the sides chosen and saves it; my syncs open.
    /// </summary>
    private async Task CreateAsync()
    {
        var source = Creation.SourceModel;
        var destination = Creation.DestinationModel;
        if (!Creation.IsValid)
        {
            await MessageBox.ShowError(LocalizationProvider.Localization.Strings["AutoSyncNotConfigured"]);
            return;
        }

        var creation = AutoSyncCreationViewModel;
        if (destination.SelectedService.Section is DjSectionViewModel && string.IsNullOrEmpty(creation.FolderPath))
        {
            await MessageBox.ShowError(LocalizationProvider.Localization.Strings["AutoSyncChooseFolder"]);
            return;
        }

        var model = _edited ?? new AutoSyncModel();
        var type = SelectedSyncType;
        var sourceItem = type == SyncType.Tracks ? null : source.SelectedSourceItem;
        var destinationItem = type == SyncType.Playlists ? destination.SelectedDestinationItem : null;
        var sameDestination = model.To == destination.SelectedService.ServiceName;
        model.Name = string.IsNullOrWhiteSpace(creation.SyncName) ? sourceItem?.Title ?? source.SelectedService.ServiceName : creation.SyncName.Trim();
        model.Description = creation.Description ?? string.Empty;
        model.SyncType = type.ToString();
        model.From = source.SelectedService.ServiceName;
        model.To = destination.SelectedService.ServiceName;
        model.SourceAccountIdentifier = source.AccountIdentifier;
        model.DestinationAccountIdentifier = destination.AccountIdentifier;
        model.SynchronizationSourceData = DataOf(model.From, model.SourceAccountIdentifier, sourceItem);
        if (destinationItem != null || !sameDestination || _edited == null)
        {
            model.SynchronizationDestinationData = DataOf(model.To, model.DestinationAccountIdentifier, destinationItem);
        }

        model.SourcePlaylistTitle = model.SynchronizationSourceData.ToString();
        model.DestinationPlaylistTitle = model.SynchronizationDestinationData.ToString();
        model.SynchronizationPeriod = PeriodOf(creation.SelectedSynchronizationPeriod);
        model.StartDate = creation.StartDate;
        model.FolderPath = creation.FolderPath ?? string.Empty;
        model.Options = creation.SyncOptions.Where(x => x.IsSelected).Select(x => x.Key).ToList();
        if (_edited == null)
        {
            Add(model);
        }

        _edited = null;
        Save();
        ApplyFilter();
        Creation.Clear();
        Navigate("AutoSyncMySyncsPage");
    }

    private static AutoSyncItemsData DataOf(string service, string account, IxmeRenModelBase item) => new()
    {
        Service = service,
        AccountIdentifier = account,
        ItemIds = item == null ? new List<string>() : new List<string> { item.Id ?? string.Empty },
        ItemTitles = item == null ? new List<string>() : new List<string> { item.Title ?? string.Empty }
    };

    public static TimeSpan PeriodOf(SynchronizationPeriod period) => period switch
    {
        SynchronizationPeriod.Week => TimeSpan.FromDays(7),
        SynchronizationPeriod.Month => TimeSpan.FromDays(30),
        _ => TimeSpan.FromDays(1)
    };

    /// <summary>
    /// Writes the syncs to a JSON file.
    /// </summary>
    private async Task ExportAsync(string path)
    {
        path = string.IsNullOrEmpty(path) ? await FilesProvider.SelectSaveFilePath("AutoSyncs.json", new[] { JsonFileType }) : path;
        if (!string.IsNullOrEmpty(path))
        {
            AutoSyncJson.Save(path, AutoSyncModels.ToList());
        }
    }

    /// <summary>
    /// Reads syncs from a JSON file that the export wrote: each takes the place of the sync with its id, or is added.
    /// </summary>
    private async Task ImportAsync(string path)
    {
        path = string.IsNullOrEmpty(path) ? await FilesProvider.SelectOpenFilePath(new[] { JsonFileType }) : path;
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        List<AutoSyncModel> models;
        try
        {
            models = AutoSyncJson.Load<List<AutoSyncModel>>(path);
        }
        catch (Exception exception)
        {
            await MessageBox.ShowError(exception.Message);
            return;
        }

        foreach (var model in models)
        {
            var index = AutoSyncModels.ToList().FindIndex(x => x.Id == model.Id);
            if (index >= 0)
            {
                AutoSyncModels.RemoveAt(index);
            }

            Add(model);
        }

        Save();
        ApplyFilter();
    }

    private void ShowDetails(AutoSyncModel model)
    {
        if (model == null)
        {
            return;
        }

        string IconOf(string name) => _sections.FirstOrDefault(x => x.Name == name)?.LogoPath ?? string.Empty;
        Navigate("AutoSyncDetailsWindow", new AutoSyncDetailsViewModel(model, IconOf(model.From), IconOf(model.To)));
    }

    private static void Navigate(string key, object dataContext = null) =>
        GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo(key, dataContext);

    private void ApplyColumnFilter(FilterResult filter)
    {
        if (filter == null || string.IsNullOrEmpty(filter.FilterProperty))
        {
            return;
        }

        _columnFilters[filter.FilterProperty] = filter;
        ApplyFilter();
    }

    /// <summary>
    /// Each filtered column's values, with the ticks they had.
    /// </summary>
    private void BuildFilterLists()
    {
        var lists = new Dictionary<string, List<FilterItem>>();
        foreach (var column in FilteredColumns)
        {
            var old = FilterLists.TryGetValue(column, out var items) ? items : new List<FilterItem>();
            lists[column] = AutoSyncModels.Select(x => ColumnText(x, column)).Where(x => x.Length > 0).Distinct().OrderBy(x => x)
                .Select(x => new FilterItem { Name = x, Value = x, IsChecked = old.Any(o => o.Name == x && o.IsChecked) }).ToList();
        }

        FilterLists = lists;
    }

    /// <summary>
    /// A sync's value in a column, as the column shows it.
    /// </summary>
    private static string ColumnText(AutoSyncModel model, string column)
    {
        var value = typeof(AutoSyncModel).GetProperty(column)?.GetValue(model);
        return value is DateTime date
            ? date.ToString(LocalizationProvider.CurrentLocalization.ReceiptDateTimeFormat, LocalizationProvider.CurrentLocalization.Culture)
            : value?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// Shows the syncs that the filters let through, in their order: the others are taken out and the missing ones put
    /// in their place (the table keeps the rows that stay).
    /// </summary>
    private void ApplyFilter()
    {
        var visible = AutoSyncModels.Where(Matches).ToList();
        for (var i = VisibleAutoSyncModels.Count - 1; i >= 0; i--)
        {
            if (!visible.Contains(VisibleAutoSyncModels[i]))
            {
                VisibleAutoSyncModels.RemoveAt(i);
            }
        }

        for (var i = 0; i < visible.Count; i++)
        {
            if (i >= VisibleAutoSyncModels.Count || VisibleAutoSyncModels[i] != visible[i])
            {
                VisibleAutoSyncModels.Insert(i, visible[i]);
            }
        }

        this.RaisePropertyChanged(nameof(IsAllModelsSelected));
    }

    private bool Matches(AutoSyncModel model)
    {
        var text = SearchText.Trim();
        var matchesText = text.Length == 0
                          || model.Name.Contains(text, StringComparison.OrdinalIgnoreCase)
                          || model.Description.Contains(text, StringComparison.OrdinalIgnoreCase);
        var matchesTags = SelectedTags.Count == 0 || SelectedTags.Any(x => x.Name == model.From || x.Name == model.To);
        var matchesColumns = _columnFilters.Values.All(filter =>
        {
            var value = ColumnText(model, filter.FilterProperty);
            var checkedValues = (filter.FilterItems ?? Enumerable.Empty<FilterItem>()).Where(x => x.IsChecked).Select(x => x.Name).ToList();
            return (checkedValues.Count == 0 || checkedValues.Contains(value)) &&
                   (string.IsNullOrWhiteSpace(filter.SearchLineText) || value.Contains(filter.SearchLineText.Trim(), StringComparison.OrdinalIgnoreCase));
        });
        return model.SyncType == SelectedSyncType.ToString() && matchesText && matchesTags && matchesColumns;
    }
}
