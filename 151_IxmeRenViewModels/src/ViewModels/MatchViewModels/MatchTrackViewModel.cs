using System.Windows.Input;
using IxmeRen.ViewModels.Pages.MatchViewModels.MatchPlaylistViewModels.MatchTrackViewModels.MatchSearchViewModels;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// One row of a match list: a track's match, and whether the row is ticked. The comparison columns
/// read the match under the names <see cref="Track"/>, <see cref="MatchItem"/> and
/// <see cref="MatchedTrack"/>. The row being compared offers its candidates' choice (SelectTrackCommand) and
/// the manual search at the destination (MatchSearchVM).
/// </summary>
public class MatchTrackViewModel : ViewModelBase
{
    private bool _isSelected;

    public MatchTrackViewModel(TrackMatchResult track)
    {
        Track = track;
        Sort.What = track.StatusText;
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

    /// <summary>
    /// Takes the candidate (a MatchSearchResultTrack) that becomes the found track.
    /// </summary>
    public ICommand SelectTrackCommand { get; set; }

    /// <summary>
    /// The manual search at the destination for this track.
    /// </summary>
    public MatchSearchViewModel MatchSearchVM { get; set; }
}
