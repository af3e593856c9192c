using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileUtils.Enum;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using IxmeRen.ViewModels.AutosyncViewModels.MySyncs;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.AutoSyncModels;
using IxmeRen.ViewModels.Models.AutoSyncModels.ReportModels;
using IxmeRen.ViewModels.ViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// The automatic syncs: the saved ones (Paths.AutoSyncModels), the list the user filters by text
/// and tags, and the page that creates a new one. Running the syncs, and editing, importing and
/// exporting them, belong to the auto-sync job.
/// </summary>
public class AutoSyncViewModel : AutoSyncPageViewModelBase
{
    private string _searchText = string.Empty;
    private bool _isFiltersPopupOpen;
    private AutoSyncResult _result;

    public AutoSyncViewModel()
    {
        ShowFiltersCommand = ReactiveCommand.Create(() => { IsFiltersPopupOpen = !IsFiltersPopupOpen; });
        ClearFiltersCommand = ReactiveCommand.Create(() =>
        {
            SelectedTags.Clear();
            SearchText = string.Empty;
        });
        SelectTag = ReactiveCommand.Create<string>(tag =>
        {
            if (!string.IsNullOrEmpty(tag) && !SelectedTags.Contains(tag))
            {
                SelectedTags.Add(tag);
            }
        });
        DeselectTag = ReactiveCommand.Create<string>(tag => SelectedTags.Remove(tag));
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
        ApplyFilterCommand = ReactiveCommand.Create(ApplyFilter);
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
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("AutoSyncCreationPage"));
        EditSelected = ReactiveCommand.Create(() => { });
        StartSelectedAutoSync = ReactiveCommand.Create(() => { });
        ExportCommand = ReactiveCommand.Create(() => { });
        ImportCommand = ReactiveCommand.Create(() => { });
        SelectedTags.CollectionChanged += (_, _) => ApplyFilter();
        MySyncs = new MySyncsViewModel { ParentViewModel = this };
    }

    /// <summary>
    /// The "my syncs" page's list, which hands its new syncs to this view model.
    /// </summary>
    public MySyncsViewModel MySyncs { get; }

    public AutoSyncCreationViewModel AutoSyncCreationViewModel { get; } = new();

    /// <summary>
    /// The items of each sync type that the selection page lists.
    /// </summary>
    public AutoSyncItemsLists Playlists { get; } = new();
    public AutoSyncItemsLists Albums { get; } = new();
    public AutoSyncItemsLists Artists { get; } = new();
    public AutoSyncItemsLists Tracks { get; } = new();

    /// <summary>
    /// Every saved sync.
    /// </summary>
    public ObservableCollection<AutoSyncModel> AutoSyncModels { get; } = new();

    /// <summary>
    /// The syncs that the search text and tags let through.
    /// </summary>
    public ObservableCollection<AutoSyncModel> VisibleAutoSyncModels { get; } = new();

    public ObservableCollection<AutoSyncModel> AutosyncModels => VisibleAutoSyncModels;

    public IEnumerable<string> AvailableTags =>
        AutoSyncModels.SelectMany(x => new[] { x.From, x.To }).Where(x => !string.IsNullOrEmpty(x)).Distinct();

    public ObservableCollection<string> SelectedTags { get; } = new();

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
    /// The last run's changes, shown by the result page (set by the auto-sync run).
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
    public ReactiveCommand<string, Unit> SelectTag { get; }
    public ReactiveCommand<string, Unit> DeselectTag { get; }
    public ReactiveCommand<AutoSyncModel, Unit> SelectModelCommand { get; }
    public ReactiveCommand<bool?, Unit> SelectAllModelsCommand { get; }
    public ReactiveCommand<Unit, Unit> ApplyFilterCommand { get; }
    public ReactiveCommand<Unit, Unit> DeleteSelected { get; }
    public ReactiveCommand<Unit, Unit> AddAutoSyncCommand { get; }
    public ReactiveCommand<Unit, Unit> EditSelected { get; }
    public ReactiveCommand<Unit, Unit> StartSelectedAutoSync { get; }
    public ReactiveCommand<Unit, Unit> ExportCommand { get; }
    public ReactiveCommand<Unit, Unit> ImportCommand { get; }

    /// <summary>
    /// Loads the saved syncs at start. Running the ones that are due belongs to the auto-sync job.
    /// </summary>
    public Task StartInitialAutoSync()
    {
        return Task.Run(() =>
        {
            var result = new JsonFileCreator<List<AutoSyncModel>>()
                .ReadOrCreateFileWithInitialValue(Paths.AutoSyncModels, new List<AutoSyncModel>());
            var models = result.Status == FileStatus.Success && result.Data != null ? result.Data : new List<AutoSyncModel>();
            void Fill()
            {
                AutoSyncModels.Clear();
                foreach (var model in models)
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

                this.RaisePropertyChanged(nameof(AvailableTags));
                ApplyFilter();
            }

            if (Avalonia.Threading.Dispatcher.UIThread.CheckAccess())
            {
                Fill();
            }
            else
            {
                Avalonia.Threading.Dispatcher.UIThread.Invoke(Fill);
            }
        });
    }

    private void Save()
    {
        IxmeRen.Abstractions.DataReadWriter.Save(Paths.AutoSyncModels, AutoSyncModels.ToList());
        this.RaisePropertyChanged(nameof(AvailableTags));
    }

    private void ApplyFilter()
    {
        VisibleAutoSyncModels.Clear();
        foreach (var model in AutoSyncModels.Where(Matches))
        {
            VisibleAutoSyncModels.Add(model);
        }

        this.RaisePropertyChanged(nameof(IsAllModelsSelected));
    }

    private bool Matches(AutoSyncModel model)
    {
        var text = SearchText.Trim();
        var matchesText = text.Length == 0
                          || model.Name.Contains(text, StringComparison.OrdinalIgnoreCase)
                          || model.Description.Contains(text, StringComparison.OrdinalIgnoreCase);
        var matchesTags = SelectedTags.Count == 0 || SelectedTags.Any(x => x == model.From || x == model.To);
        return matchesText && matchesTags;
    }
}
