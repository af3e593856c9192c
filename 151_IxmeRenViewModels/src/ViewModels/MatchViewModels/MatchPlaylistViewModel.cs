using System.Collections.ObjectModel;
using System.Windows.Input;
using ReactiveUI;
using IxmeRen.Abstractions.Collections.Interfaces;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// The matched tracks of one playlist: the list with its search and sort, the selected row, and
/// the commands on rows.
/// </summary>
public class MatchPlaylistViewModel : ViewModelBase
{
    private MatchTrackViewModel _selectedEntity;
    private string _searchQuery = string.Empty;

    public MatchPlaylistViewModel()
    {
        Items.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(IsListEmpty));
    }

    public ObservableCollection<MatchTrackViewModel> Items { get; } = new();

    public bool IsListEmpty => Items.Count == 0;

    public MatchTrackViewModel SelectedEntity
    {
        get => _selectedEntity;
        set => SetProperty(ref _selectedEntity, value);
    }

    public string SearchQuery
    {
        get => _searchQuery;
        set => SetProperty(ref _searchQuery, value);
    }

    public ISortingContext SortingRule { get; set; }

    public ICommand EditCommand { get; set; }

    public ICommand ResetToDefaultCommand { get; set; }

    /// <summary>
    /// Takes the <see cref="MatchTrackViewModel"/> whose comparison to show.
    /// </summary>
    public ICommand RequestShowComparePopupCommand { get; set; }

    public ICommand RequestSortingChangeCommand { get; set; }
}
