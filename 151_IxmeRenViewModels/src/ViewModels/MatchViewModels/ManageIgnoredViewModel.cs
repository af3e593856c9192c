using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using IxmeRen.ViewModels.ViewModels.MatchViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// The manage-ignored window: a tab that adds matched tracks to the ignored list and one that
/// takes ignored tracks off it. The list is a file (IgnoredTracksList); a transfer skips the tracks on it.
/// </summary>
public class ManageIgnoredViewModel : ViewModelBase
{
    private ManageIgnoredTabViewModelBase _selectedTab;

    public ManageIgnoredViewModel()
    {
        Tabs.Add(new ManageIgnoredAddTabViewModel());
        Tabs.Add(new ManageIgnoredRemoveTabViewModel());
        _selectedTab = Tabs.First();
        CancelCommand = ReactiveCommand.Create(() =>
        {
            foreach (var tab in Tabs)
            {
                tab.SelectAll(false);
            }
        });
    }

    public ObservableCollection<ManageIgnoredTabViewModelBase> Tabs { get; } = new();

    public ManageIgnoredTabViewModelBase SelectedTab
    {
        get => _selectedTab;
        set => SetProperty(ref _selectedTab, value);
    }

    public ICommand CancelCommand { get; set; }

    /// <summary>
    /// Offers the matched items' tracks (the open item first) and the ignored list; changed tells the match that
    /// its tracks changed.
    /// </summary>
    public void Load(IEnumerable<MatchItemViewModel> items, MatchItemViewModel open, IgnoredTracksList ignored, Action changed)
    {
        ((ManageIgnoredAddTabViewModel)Tabs[0]).Load(items, open, ignored, changed);
        ((ManageIgnoredRemoveTabViewModel)Tabs[1]).Load(ignored);
        SelectedTab = Tabs[0];
    }
}

/// <summary>
/// Matched tracks of the item picked in <see cref="Tabs"/> that can be added to the ignored list; adding them takes
/// them out of this transfer too.
/// </summary>
public class ManageIgnoredAddTabViewModel : ManageIgnoredTabViewModelBase
{
    private MatchItemViewModel _selectedTab;
    private IgnoredTracksList _ignored;
    private Action _changed;

    public ManageIgnoredAddTabViewModel()
    {
        ApplyCommand = ReactiveCommand.Create(() =>
        {
            var ticked = Tracks.Where(x => x.IsSelected).Select(x => x.Track).ToList();
            if (_ignored == null || ticked.Count == 0)
            {
                return;
            }

            _ignored.Add(ticked.Select(x => x.DesiredTrack));
            foreach (var track in ticked)
            {
                track.IsIgnored = true;
            }

            _changed?.Invoke();
            Show();
        });
    }

    public override string TabClass => "Add";

    /// <summary>
    /// The matched items whose tracks the tab offers.
    /// </summary>
    public ObservableCollection<MatchItemViewModel> Tabs { get; } = new();

    public MatchItemViewModel SelectedTab
    {
        get => _selectedTab;
        set
        {
            SetProperty(ref _selectedTab, value);
            Show();
        }
    }

    public void Load(IEnumerable<MatchItemViewModel> items, MatchItemViewModel open, IgnoredTracksList ignored, Action changed)
    {
        _ignored = ignored;
        _changed = changed;
        Tabs.Clear();
        foreach (var item in items)
        {
            Tabs.Add(item);
        }

        SelectedTab = open ?? Tabs.FirstOrDefault();
    }

    private void Show() =>
        SetTracks(SelectedTab?.Item.Results.Where(x => !x.IsIgnored && !x.IsRemoved) ?? Enumerable.Empty<TrackMatchResult>());
}

/// <summary>
/// Ignored tracks that can be taken off the ignored list.
/// </summary>
public class ManageIgnoredRemoveTabViewModel : ManageIgnoredTabViewModelBase
{
    private IgnoredTracksList _ignored;

    public ManageIgnoredRemoveTabViewModel()
    {
        ApplyCommand = ReactiveCommand.Create(() =>
        {
            var ticked = Tracks.Where(x => x.IsSelected).Select(x => x.Track.DesiredTrack).ToList();
            if (_ignored == null || ticked.Count == 0)
            {
                return;
            }

            _ignored.Remove(ticked);
            Load(_ignored);
        });
    }

    public override string TabClass => "Remove";

    public void Load(IgnoredTracksList ignored)
    {
        _ignored = ignored;
        SetTracks(ignored.Tracks.Select(x => new TrackMatchResult(x.ToTrack())));
    }
}
