using System.Collections.ObjectModel;
using System.Windows.Input;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.ServicesModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// Whether a track was found at the destination; the match views use the name as a style class.
/// </summary>
public enum MatchSearchStatus
{
    Found,
    NotFound,
    Ignored
}

/// <summary>
/// What a match is looked for: the destination service and the track.
/// </summary>
public class MatchTarget
{
    public MusicServiceModel Service { get; set; } = new();

    public IxmeRenTrack Track { get; set; } = new();
}

/// <summary>
/// One candidate in a list of search results, with the style class of its choose button.
/// </summary>
public class MatchSearchResultTrack : ReactiveObject
{
    private string _chooseButtonClass;

    public MatchSearchResultTrack(IxmeRenTrack track)
    {
        Track = track;
    }

    public IxmeRenTrack Track { get; }

    public string ChooseButtonClass
    {
        get => _chooseButtonClass;
        set => this.RaiseAndSetIfChanged(ref _chooseButtonClass, value);
    }
}

/// <summary>
/// The search result for one original track: the track found for it and the other candidates.
/// </summary>
public class MatchSearchResult : ReactiveObject
{
    private IxmeRenTrack _foundTrack;
    private MatchSearchStatus _status;

    public MatchSearchResult(IxmeRenTrack originalTrack)
    {
        OriginalTrack = originalTrack;
    }

    public IxmeRenTrack OriginalTrack { get; }

    public IxmeRenTrack FoundTrack
    {
        get => _foundTrack;
        set => this.RaiseAndSetIfChanged(ref _foundTrack, value);
    }

    public MatchSearchStatus Status
    {
        get => _status;
        set => this.RaiseAndSetIfChanged(ref _status, value);
    }

    public ObservableCollection<MatchSearchResultTrack> SearchResults { get; } = new();
}

/// <summary>
/// A search result with the images of the source and destination services.
/// </summary>
public class MatchSearchTrackItem
{
    public MatchSearchTrackItem(MatchSearchResult result, string originalServiceImage, string targetServiceImage)
    {
        Result = result;
        OriginalServiceImage = originalServiceImage;
        TargetServiceImage = targetServiceImage;
    }

    public MatchSearchResult Result { get; }

    public string OriginalServiceImage { get; }

    public string TargetServiceImage { get; }
}

/// <summary>
/// The track being matched on the search-track page, with the command that removes it from the
/// match.
/// </summary>
public class MatchSearchTrackViewModel : ViewModelBase
{
    public MatchSearchTrackViewModel(MatchSearchTrackItem item)
    {
        Item = item;
    }

    public MatchSearchTrackItem Item { get; }

    public ICommand DeleteCommand { get; set; }
}

/// <summary>
/// The tracks of the search-track page and the one selected.
/// </summary>
public class MatchSearchTracksViewModel : ViewModelBase
{
    // Until a track is picked, the page shows an empty one that was not found.
    private MatchSearchTrackViewModel _selectedTrack = new(new MatchSearchTrackItem(
        new MatchSearchResult(new IxmeRenTrack()) { Status = MatchSearchStatus.NotFound }, string.Empty, string.Empty));

    public ObservableCollection<MatchSearchTrackViewModel> Tracks { get; } = new();

    public MatchSearchTrackViewModel SelectedTrack
    {
        get => _selectedTrack;
        set => SetProperty(ref _selectedTrack, value);
    }
}
