using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.AutoSyncModels;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// A new automatic sync being set up on the auto-sync page: its source and destination services (the sections that
/// have a library, and those that take playlists), each side's items of the sync type, and the item picked on each
/// side. Once the source and its item and the destination are chosen, the sync is validly configured and goes on to
/// the creation page.
/// </summary>
public class AutoSyncCreationModel : ViewModels.ViewModelBase
{
    private readonly BehaviorSubject<bool> _isValid = new(false);
    private AutoSyncViewModel _autoSync;
    private MainViewModel _mainViewModel;
    private Task _sourceLoad = Task.CompletedTask;
    private Task _destinationLoad = Task.CompletedTask;

    public AutoSyncCreationModel()
    {
        AddAutoSyncCommand = ReactiveCommand.CreateFromTask(() => _autoSync.OpenCreationPageAsync(), _isValid);
    }

    public AutoSyncSideModel SourceModel { get; } = new();

    public AutoSyncSideModel DestinationModel { get; } = new();

    public ReactiveCommand<Unit, Unit> AddAutoSyncCommand { get; }

    /// <summary>
    /// Lists the sections on the two sides and follows the choices on them.
    /// </summary>
    public void Initialize(AutoSyncViewModel autoSync, MainViewModel mainViewModel, IEnumerable<SectionViewModelBase> sections)
    {
        _autoSync = autoSync;
        _mainViewModel = mainViewModel;
        SourceModel.Services.Clear();
        DestinationModel.Services.Clear();
        foreach (var section in sections)
        {
            if (section.Tabs.Any(x => AutoSyncViewModel.KindOf(x) != null))
            {
                SourceModel.Services.Add(new AutoSyncService(section));
            }

            if (section.CanCreatePlaylist)
            {
                DestinationModel.Services.Add(new AutoSyncService(section));
            }
        }

        SourceModel.WhenAnyValue(x => x.SelectedService).Subscribe(_ => _sourceLoad = LoadAsync(SourceModel, true));
        DestinationModel.WhenAnyValue(x => x.SelectedService).Subscribe(_ => _destinationLoad = LoadAsync(DestinationModel, false));
        autoSync.WhenAnyValue(x => x.SelectedSyncType).Skip(1).Subscribe(_ =>
        {
            _sourceLoad = LoadAsync(SourceModel, true);
            _destinationLoad = LoadAsync(DestinationModel, false);
            UpdateValidity();
        });
        SourceModel.Reloaded += () => _sourceLoad = LoadAsync(SourceModel, true);
        DestinationModel.Reloaded += () => _destinationLoad = LoadAsync(DestinationModel, false);
        SourceModel.WhenAnyValue(x => x.ItemsFilterText).Subscribe(text => Lists.Source.Filter(text));
        DestinationModel.WhenAnyValue(x => x.ItemsFilterText).Subscribe(text => Lists.Destination.Filter(text));
        SourceModel.WhenAnyValue(x => x.SelectedService, x => x.SelectedSourceItem).Subscribe(_ => UpdateValidity());
        DestinationModel.WhenAnyValue(x => x.SelectedService).Subscribe(_ => UpdateValidity());
    }

    /// <summary>
    /// True once the source, its item (all the tracks for a sync of tracks) and the destination are chosen.
    /// </summary>
    public bool IsValid => SourceModel.SelectedService != null && DestinationModel.SelectedService != null &&
                           (SourceModel.SelectedSourceItem != null || _autoSync?.SelectedSyncType == SyncType.Tracks);

    /// <summary>
    /// The items listed for the sync type chosen.
    /// </summary>
    private AutoSyncItemsLists Lists => _autoSync.ItemsOf(_autoSync.SelectedSyncType);

    /// <summary>
    /// Starts anew: no service or item chosen.
    /// </summary>
    public void Clear()
    {
        SourceModel.SelectedService = null;
        DestinationModel.SelectedService = null;
        SourceModel.ServicesFilterText = DestinationModel.ServicesFilterText = string.Empty;
        SourceModel.ItemsFilterText = DestinationModel.ItemsFilterText = string.Empty;
    }

    /// <summary>
    /// Chooses a saved sync's type, services and items again (to edit it).
    /// </summary>
    public async Task FillAsync(AutoSyncModel model)
    {
        Clear();
        if (System.Enum.TryParse<SyncType>(model.SyncType, out var type))
        {
            _autoSync.SelectedSyncType = type;
        }

        SourceModel.SelectedService = SourceModel.Services.FirstOrDefault(x => x.ServiceName == model.From);
        DestinationModel.SelectedService = DestinationModel.Services.FirstOrDefault(x => x.ServiceName == model.To);
        await _sourceLoad;
        await _destinationLoad;
        SourceModel.SelectedSourceItem = Lists.Source.Items.FirstOrDefault(x => AutoSyncViewModel.IsOneOf(x, model.SynchronizationSourceData));
        DestinationModel.SelectedDestinationItem = Lists.Destination.Items.FirstOrDefault(x => AutoSyncViewModel.IsOneOf(x, model.SynchronizationDestinationData));
    }

    /// <summary>
    /// Lists the items of the sync type that a side's service has (its tab of that kind, read when it is selected).
    /// </summary>
    private async Task LoadAsync(AutoSyncSideModel side, bool isSource)
    {
        var list = isSource ? Lists.Source : Lists.Destination;
        list.SetItems(null);
        var section = side.SelectedService?.Section;
        var tab = section == null || section.RequiresSignIn ? null : AutoSyncViewModel.TabOf(section, _autoSync.SelectedSyncType);
        if (tab == null)
        {
            return;
        }

        await section.SelectTabAsync(tab);
        if (side.SelectedService?.Section == section)
        {
            list.SetItems(AutoSyncViewModel.ItemsOf(tab));
            list.Filter(side.ItemsFilterText);
        }
    }

    private void UpdateValidity()
    {
        if (_mainViewModel != null)
        {
            _mainViewModel.IsValidConfigured = IsValid;
            _mainViewModel.RaisePropertyChanged(nameof(MainViewModel.IsValidConfigured));
        }

        _isValid.OnNext(IsValid);
    }
}
