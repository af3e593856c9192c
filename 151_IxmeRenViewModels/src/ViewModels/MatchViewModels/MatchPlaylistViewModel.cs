using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DynamicData.Binding;
using ReactiveUI;
using IxmeRen.Abstractions.Collections;
using IxmeRen.Abstractions.Collections.Interfaces;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// The matched tracks of one playlist: the list with its search and sort, the selected row, the row
/// being compared, and the commands on rows (which the match view model gives).
/// </summary>
public class MatchPlaylistViewModel : ViewModelBase
{
    private readonly List<MatchTrackViewModel> _rows = new();
    private MatchTrackViewModel _selectedEntity;
    private MatchTrackViewModel _matchTrackVM;
    private string _searchQuery = string.Empty;

    public MatchPlaylistViewModel()
    {
        Items.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(IsListEmpty));
        SortingRule = new SortingContext(() => Items);
        RequestSortingChangeCommand = ReactiveCommand.Create<MatchTrackViewModel>(_ =>
        {
            const string byGrade = "Track.GlobalCategory";
            var direction = SortingRule.TryGetSortDirection(byGrade, out var current) && current == SortDirection.Ascending
                ? SortDirection.Descending
                : SortDirection.Ascending;
            SortingRule.ApplySortExpression(byGrade, direction);
        });
    }

    public ObservableCollection<MatchTrackViewModel> Items { get; } = new();

    public bool IsListEmpty => Items.Count == 0;

    public MatchTrackViewModel SelectedEntity
    {
        get => _selectedEntity;
        set => SetProperty(ref _selectedEntity, value);
    }

    /// <summary>
    /// The row whose match the search-track page and the manual search show.
    /// </summary>
    public MatchTrackViewModel MatchTrackVM
    {
        get => _matchTrackVM;
        set => SetProperty(ref _matchTrackVM, value);
    }

    /// <summary>
    /// Shows the rows whose title, artist or album holds it.
    /// </summary>
    public string SearchQuery
    {
        get => _searchQuery;
        set
        {
            SetProperty(ref _searchQuery, value ?? string.Empty);
            Filter();
        }
    }

    public ISortingContext SortingRule { get; set; }

    public ICommand EditCommand { get; set; }

    public ICommand ResetToDefaultCommand { get; set; }

    /// <summary>
    /// Takes the <see cref="MatchTrackViewModel"/> whose comparison to show.
    /// </summary>
    public ICommand RequestShowComparePopupCommand { get; set; }

    /// <summary>
    /// Sorts the rows by their grade, the other way each time.
    /// </summary>
    public ICommand RequestSortingChangeCommand { get; set; }

    /// <summary>
    /// Shows these rows (the ones taken out of the match are left out).
    /// </summary>
    public void Load(IEnumerable<MatchTrackViewModel> rows)
    {
        _rows.Clear();
        _rows.AddRange(rows);
        Filter();
    }

    /// <summary>
    /// Shows the rows again after their matches changed.
    /// </summary>
    public void Filter()
    {
        var query = SearchQuery.Trim();
        var shown = _rows.Where(x => !x.Track.IsRemoved && !x.Track.IsIgnored &&
                                     (query.Length == 0 || new[] { x.Track.DesiredTrack.Title, x.Track.DesiredTrack.Artist, x.Track.DesiredTrack.Album }
                                         .Any(t => t?.Contains(query, StringComparison.OrdinalIgnoreCase) == true)))
            .ToList();
        Items.Clear();
        foreach (var row in shown)
        {
            row.Sort.What = row.Track.StatusText;
            Items.Add(row);
        }
    }
}
