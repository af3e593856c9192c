using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Collections.Interfaces;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

/// <summary>
/// One tab of a section (a service's playlists, albums, tracks, a chart, a stats page, ...): its
/// title and style class, loading and selection state, search text and the commands it offers.
/// </summary>
public abstract class TabViewModelBase : ViewModelBase
{
    private string _title = string.Empty;
    private bool _isLoading;
    private bool _isLoaded;
    private bool _isSelected;
    private bool _isAllSelected;
    private string _searchText = string.Empty;
    private string _loadingText = string.Empty;
    private string _emptyText = string.Empty;
    private ObservableCollection<CommandViewModelBase> _commands = new();
    private ObservableCollection<CommandViewModelBase> _dropDownCommands = new();

    protected TabViewModelBase(string title = null, string contentClass = null)
    {
        _title = title ?? string.Empty;
        ContentClass = contentClass ?? GetType().Name;

        ExecuteCommand = ReactiveCommand.CreateFromTask<CommandViewModelBase>(RunCommandAsync);
        ListItemCommand = ExecuteCommand;
        RunCommand = ExecuteCommand;
        SelectAllCommand = ReactiveCommand.Create(() => SelectAll(!IsAllSelected));
        ReloadCommand = ReactiveCommand.CreateFromTask(ReloadAsync);
        SelectAllHotkey = SelectAllCommand;
        DeleteCommand = ReactiveCommand.CreateFromTask(DeleteSelectedAsync);
        ItemClickCommand = ReactiveCommand.Create<IxmeRenTrack>(OnItemClicked);
    }

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    /// <summary>
    /// Style class of the control that shows the tab's content.
    /// </summary>
    public string ContentClass { get; protected set; }

    public string StyleClass => ContentClass;

    public string Icon { get; protected set; } = string.Empty;

    /// <summary>
    /// The tab's image where it is shown as a tile (a chart).
    /// </summary>
    public string ImageUrl { get; set; } = string.Empty;

    /// <summary>
    /// What is selected in the tab, as the command bar tells it.
    /// </summary>
    public SelectionInfo SelectionInfo { get; } = new();

    public ServiceInfo Service { get; set; } = new();

    public ServiceInfo ServiceInfo => Service;

    public bool IsLoading
    {
        get => _isLoading;
        set { if (SetProperty(ref _isLoading, value)) this.RaisePropertyChanged(nameof(Loading)); }
    }

    public bool Loading => IsLoading;

    public bool IsLoaded
    {
        get => _isLoaded;
        set => SetProperty(ref _isLoaded, value);
    }

    public string LoadingText
    {
        get => _loadingText;
        set => SetProperty(ref _loadingText, value);
    }

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    public bool IsAllSelected
    {
        get => _isAllSelected;
        set => SetProperty(ref _isAllSelected, value);
    }

    public string SearchText
    {
        get => _searchText;
        set
        {
            if (SetProperty(ref _searchText, value ?? string.Empty))
            {
                OnSearchTextChanged(_searchText);
            }
        }
    }

    public string SearchWatermark { get; protected set; } = "Search";

    public virtual bool IsEmpty => false;

    public string EmptyText
    {
        get => _emptyText;
        set => SetProperty(ref _emptyText, value);
    }

    public ISortingContext SortingContext { get; protected set; }

    public ObservableCollection<CommandViewModelBase> Commands
    {
        get => _commands;
        set => SetProperty(ref _commands, value);
    }

    public ObservableCollection<CommandViewModelBase> DropDownCommands
    {
        get => _dropDownCommands;
        set => SetProperty(ref _dropDownCommands, value);
    }

    public bool IsDropDownVisible => DropDownCommands.Count > 0;

    public bool IsOptionsVisible => Commands.Count > 0 || DropDownCommands.Count > 0;

    /// <summary>
    /// Runs a command of the tab on the tab.
    /// </summary>
    public ReactiveCommand<CommandViewModelBase, Unit> ExecuteCommand { get; }

    public ReactiveCommand<CommandViewModelBase, Unit> ListItemCommand { get; }

    public ReactiveCommand<CommandViewModelBase, Unit> RunCommand { get; }

    public ReactiveCommand<Unit, Unit> SelectAllCommand { get; }

    public ReactiveCommand<Unit, Unit> ReloadCommand { get; }

    public ReactiveCommand<Unit, Unit> SelectAllHotkey { get; }

    /// <summary>
    /// A click on a track of the tab: selects it, or clears its selection.
    /// </summary>
    public ReactiveCommand<IxmeRenTrack, Unit> ItemClickCommand { get; }

    private object _contentViewModel;

    /// <summary>
    /// The view model of the tab's content where it has its own view.
    /// </summary>
    public object ContentViewModel
    {
        get => _contentViewModel;
        set => SetProperty(ref _contentViewModel, value);
    }

    /// <summary>
    /// The Delete key on the tab: deletes the selected items where the tab's service allows it.
    /// </summary>
    public ReactiveCommand<Unit, Unit> DeleteCommand { get; }

    /// <summary>
    /// Style class of the tab's service.
    /// </summary>
    public string ServiceClass => Service?.LogoClass ?? string.Empty;

    /// <summary>
    /// Set by the section that holds the tab, to go back to where the tab was opened from.
    /// </summary>
    public ReactiveCommand<Unit, Unit> BackCommand { get; set; }

    protected virtual Task RunCommandAsync(CommandViewModelBase command)
    {
        return command == null ? Task.CompletedTask : command.ExecuteAsync(this);
    }

    /// <summary>
    /// Loads the tab's content; tabs that hold nothing to load keep the default.
    /// </summary>
    public virtual Task LoadAsync() => Task.CompletedTask;

    protected virtual async Task ReloadAsync()
    {
        IsLoaded = false;
        await LoadAsync();
        IsLoaded = true;
    }

    protected virtual void OnItemClicked(IxmeRenTrack track)
    {
        if (track != null)
        {
            track.IsSelected = !track.IsSelected;
        }
    }

    /// <summary>
    /// Deletes the selected items: runs the tab's Delete command where its service offers one.
    /// </summary>
    protected virtual Task DeleteSelectedAsync() =>
        Commands.Concat(DropDownCommands).FirstOrDefault(x => x.Name == Constants.Commands.Delete)?.ExecuteAsync(this)
        ?? Task.CompletedTask;

    protected virtual void SelectAll(bool isSelected)
    {
        IsAllSelected = isSelected;
    }

    protected virtual void OnSearchTextChanged(string searchText)
    {
    }
}
