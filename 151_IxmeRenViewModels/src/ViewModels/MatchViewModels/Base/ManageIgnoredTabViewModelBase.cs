using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using IxmeRen.Abstractions.Collections.Interfaces;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels.Base;

/// <summary>
/// One tab of the manage-ignored window: tracks to add to the ignored list, or ignored tracks to
/// take off it. <see cref="TabClass"/> ("Add" or "Remove") picks the tab's header and content.
/// </summary>
public abstract class ManageIgnoredTabViewModelBase : ViewModelBase
{
    private string _searchText = string.Empty;

    protected ManageIgnoredTabViewModelBase()
    {
        Selection = new ManageIgnoredSelection(Tracks);
    }

    public abstract string TabClass { get; }

    public ObservableCollection<MatchTrackViewModel> Tracks { get; } = new();

    public ManageIgnoredSelection Selection { get; }

    public ISortingContext SortingContext { get; protected set; }

    public string SearchText
    {
        get => _searchText;
        set => SetProperty(ref _searchText, value);
    }

    /// <summary>
    /// Takes the requested state (a bool) for every track.
    /// </summary>
    public ICommand SelectAllItemsCommand { get; set; }

    /// <summary>
    /// Saves the tab's choice.
    /// </summary>
    public ICommand ApplyCommand { get; set; }
}

/// <summary>
/// How many tracks of a tab are ticked, and whether all are.
/// </summary>
public class ManageIgnoredSelection : ReactiveObject
{
    private readonly ObservableCollection<MatchTrackViewModel> _tracks;

    public ManageIgnoredSelection(ObservableCollection<MatchTrackViewModel> tracks)
    {
        _tracks = tracks;
        _tracks.CollectionChanged += (_, _) => Refresh();
    }

    public int SelectedItemsCount => _tracks.Count(x => x.IsSelected);

    public bool IsEveryItemSelected => _tracks.Count > 0 && _tracks.All(x => x.IsSelected);

    /// <summary>
    /// Tells the view that the ticks changed.
    /// </summary>
    public void Refresh()
    {
        this.RaisePropertyChanged(nameof(SelectedItemsCount));
        this.RaisePropertyChanged(nameof(IsEveryItemSelected));
    }
}
