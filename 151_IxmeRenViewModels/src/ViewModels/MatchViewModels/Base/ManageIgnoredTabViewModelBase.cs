using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using IxmeRen.Abstractions.Collections;
using IxmeRen.Abstractions.Collections.Interfaces;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels.Base;

/// <summary>
/// One tab of the manage-ignored window: tracks to add to the ignored list, or ignored tracks to
/// take off it. <see cref="TabClass"/> ("Add" or "Remove") picks the tab's header and content.
/// </summary>
public abstract class ManageIgnoredTabViewModelBase : ViewModelBase
{
    private readonly List<MatchTrackViewModel> _all = new();
    private string _searchText = string.Empty;

    protected ManageIgnoredTabViewModelBase()
    {
        Selection = new ManageIgnoredSelection(Tracks);
        SortingContext = new SortingContext(() => Tracks);
        SelectAllItemsCommand = ReactiveCommand.Create<bool>(SelectAll);
    }

    public abstract string TabClass { get; }

    public ObservableCollection<MatchTrackViewModel> Tracks { get; } = new();

    public ManageIgnoredSelection Selection { get; }

    public ISortingContext SortingContext { get; protected set; }

    /// <summary>
    /// Shows the tracks whose title, artist or album holds it.
    /// </summary>
    public string SearchText
    {
        get => _searchText;
        set
        {
            SetProperty(ref _searchText, value ?? string.Empty);
            Filter();
        }
    }

    /// <summary>
    /// Takes the requested state (a bool) for every track.
    /// </summary>
    public ICommand SelectAllItemsCommand { get; set; }

    /// <summary>
    /// Saves the tab's choice.
    /// </summary>
    public ICommand ApplyCommand { get; set; }

    public void SelectAll(bool select)
    {
        foreach (var track in Tracks)
        {
            track.IsSelected = select;
        }

        Selection.Refresh();
    }

    /// <summary>
    /// The tracks that the tab offers, none ticked.
    /// </summary>
    protected void SetTracks(IEnumerable<TrackMatchResult> tracks)
    {
        _all.Clear();
        foreach (var track in tracks)
        {
            var row = new MatchTrackViewModel(track);
            row.SelectCommand = ReactiveCommand.Create<bool>(select =>
            {
                row.IsSelected = select;
                Selection.Refresh();
            });
            _all.Add(row);
        }

        Filter();
    }

    private void Filter()
    {
        var text = SearchText.Trim();
        Tracks.Clear();
        foreach (var row in _all.Where(x => text.Length == 0 || new[]
                 {
                     x.Track.DesiredTrack.Title, x.Track.DesiredTrack.Artist, x.Track.DesiredTrack.Album
                 }.Any(t => t?.Contains(text, StringComparison.OrdinalIgnoreCase) == true)))
        {
            Tracks.Add(row);
        }

        Selection.Refresh();
    }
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
