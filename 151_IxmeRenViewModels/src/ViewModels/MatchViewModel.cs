using System.Windows.Input;
using IxmeRen.ViewModels.Pages.MatchViewModels.MatchPlaylistViewModels.MatchTrackViewModels.MatchSearchViewModels;
using IxmeRen.ViewModels.ViewModels.MatchViewModels;
using IxmeRen.ViewModels.ViewModels.PageViewModels;

namespace IxmeRen.ViewModels.ViewModels;

/// <summary>
/// The match search-track page: the original track, the track found for it at the target
/// service, the other candidates, and the commands that search again or remove the track. The
/// match pages share one view model, <see cref="MatchViewModels.MatchViewModel"/>, which extends
/// this one.
/// </summary>
public class MatchViewModel : MatchViewModelBase
{
    private MatchTarget _target = new();

    /// <summary>
    /// The main view model that holds this one; the match search window reaches the search and the
    /// target through it.
    /// </summary>
    public MainViewModel Main { get; set; }

    public MainViewModel MainVM => Main;

    public MatchTarget Target
    {
        get => _target;
        set => SetProperty(ref _target, value);
    }

    public MatchSearchTracksViewModel SearchTrack { get; } = new();

    /// <summary>
    /// The manual search of the match search window.
    /// </summary>
    public MatchSearchViewModel Search { get; } = new();

    /// <summary>
    /// Opens the manual search.
    /// </summary>
    public ICommand SearchCommand { get; set; }

    public ICommand HelpCommand { get; set; }
}
