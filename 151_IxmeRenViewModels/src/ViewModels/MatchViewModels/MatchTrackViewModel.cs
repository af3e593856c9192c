using System.Windows.Input;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// One row of a match list: a track's match, and whether the row is ticked. The comparison columns
/// read the match under the names <see cref="Track"/>, <see cref="MatchItem"/> and
/// <see cref="MatchedTrack"/>.
/// </summary>
public class MatchTrackViewModel : ViewModelBase
{
    private bool _isSelected;

    public MatchTrackViewModel(TrackMatchResult track)
    {
        Track = track;
    }

    public TrackMatchResult Track { get; }

    public TrackMatchResult MatchItem => Track;

    public TrackMatchResult MatchedTrack => Track;

    /// <summary>
    /// The desired track's title.
    /// </summary>
    public string Name => Track.DesiredTrack?.Title;

    /// <summary>
    /// The sort the playlist page's list applies, shown beside <see cref="Name"/>.
    /// </summary>
    public MatchSortDescription Sort { get; set; } = new();

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    /// <summary>
    /// Takes the requested selection state (a bool).
    /// </summary>
    public ICommand SelectCommand { get; set; }
}
