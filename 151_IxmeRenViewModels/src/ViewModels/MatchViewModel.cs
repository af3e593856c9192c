using System.Windows.Input;
using IxmeRen.ViewModels.ViewModels.MatchViewModels;

namespace IxmeRen.ViewModels.ViewModels;

/// <summary>
/// The match search-track page: the original track, the track found for it at the target
/// service, the other candidates, and the commands that search again or remove the track.
/// </summary>
public class MatchViewModel : ViewModelBase
{
    public MatchViewModel(MatchTarget target)
    {
        Target = target;
    }

    public MatchTarget Target { get; }

    public MatchSearchTracksViewModel SearchTrack { get; } = new();

    /// <summary>
    /// Opens the manual search.
    /// </summary>
    public ICommand SearchCommand { get; set; }

    public ICommand HelpCommand { get; set; }
}
