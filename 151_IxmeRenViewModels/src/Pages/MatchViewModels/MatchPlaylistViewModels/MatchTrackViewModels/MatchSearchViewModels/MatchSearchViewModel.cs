using System.Collections.ObjectModel;
using System.Windows.Input;
using ReactiveUI;
using IxmeRen.ViewModels.ViewModels;
using IxmeRen.ViewModels.ViewModels.MatchViewModels;

namespace IxmeRen.ViewModels.Pages.MatchViewModels.MatchPlaylistViewModels.MatchTrackViewModels.MatchSearchViewModels;

/// <summary>
/// The manual search of the match search window: the query, the tracks found for it at the
/// destination (its search, which the match view model gives), and the loading and empty states.
/// </summary>
public class MatchSearchViewModel : ViewModelBase
{
    private string _searchText = string.Empty;
    private bool _isLoading;
    private string _destinationServiceImage;

    public MatchSearchViewModel()
    {
        Tracks.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(IsEmpty));
    }

    public string SearchText
    {
        get => _searchText;
        set
        {
            SetProperty(ref _searchText, value);
            this.RaisePropertyChanged(nameof(CanSearch));
        }
    }

    public bool CanSearch => !IsLoading && !string.IsNullOrWhiteSpace(SearchText);

    public bool IsLoading
    {
        get => _isLoading;
        set
        {
            SetProperty(ref _isLoading, value);
            this.RaisePropertyChanged(nameof(CanSearch));
            this.RaisePropertyChanged(nameof(IsEmpty));
        }
    }

    /// <summary>
    /// True when a search has ended without results.
    /// </summary>
    public bool IsEmpty => !IsLoading && Tracks.Count == 0;

    public ObservableCollection<MatchSearchResultTrack> Tracks { get; } = new();

    /// <summary>
    /// Image of the destination service, shown beside each track.
    /// </summary>
    public string DestinationServiceImage
    {
        get => _destinationServiceImage;
        set => SetProperty(ref _destinationServiceImage, value);
    }

    public ICommand SearchCommand { get; set; }
}
