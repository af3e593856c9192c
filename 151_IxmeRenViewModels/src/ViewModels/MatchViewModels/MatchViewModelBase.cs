namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// Holds the matched tracks of the selected item for the match view models, whose playlist
/// page reads them under the name MatchViewModel (a name a class cannot give its own member), and the
/// candidates' choose buttons under MatchPlaylistVM.
/// </summary>
public abstract class MatchViewModelBase : ViewModelBase
{
    public MatchPlaylistViewModel MatchViewModel { get; } = new();

    public MatchPlaylistViewModel MatchPlaylistVM => MatchViewModel;
}
