using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.Services.Navigation.Containers;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.ViewModels.TransferViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.MatchViewModels;

/// <summary>
/// The match step of a transfer: the items being matched with their summaries, the matched tracks
/// of the selected one, and the commands that match, go on or cancel. One instance serves every
/// match page and window, so it extends the search-track page's view model. The transfer waits in
/// <see cref="ReviewAsync"/> until the user goes on (Continue, or Transfer on the found tracks' page) or cancels.
/// </summary>
public class MatchViewModel : ViewModels.MatchViewModel
{
    private string _title;
    private bool _isNotBusy = true;
    private bool _isMatchVisible = true;
    private string _matchButtonText;
    private string _statusText;
    private TransferJob _job;
    private TaskCompletionSource<bool> _review;
    private MatchItemViewModel _openItem;

    public MatchViewModel()
    {
        SelectItemCommand = ReactiveCommand.Create<MatchItemViewModel>(OpenItem);
        MatchCommand = ReactiveCommand.Create(() =>
        {
            Main?.SearchTransfer.Result.Load(_job, this);
            Pages?.PagesNavigation.NavigateTo("ResultSearch");
        });
        ContinueCommand = ReactiveCommand.Create(() => Complete(true));
        CancelCommand = ReactiveCommand.Create(() => Complete(false));
        BackCommand = ReactiveCommand.Create(() =>
        {
            Complete(false);
            Pages?.NavigateBack();
        });
        CleanListCommand = ReactiveCommand.Create(CleanList);
        ShowUserGuide = ReactiveCommand.Create(() => Pages?.PagesNavigation.NavigateTo("MatchHelpPage"));
        HelpCommand = ShowUserGuide;
        SearchCommand = ReactiveCommand.CreateFromTask(OpenManualSearchAsync);
        Search.SearchCommand = ReactiveCommand.CreateFromTask(SearchManuallyAsync);
        MatchViewModel.RequestShowComparePopupCommand = ReactiveCommand.Create<MatchTrackViewModel>(Compare);
        MatchViewModel.ResetToDefaultCommand = ReactiveCommand.Create(Reset);
        MatchViewModel.EditCommand = ReactiveCommand.CreateFromTask(() =>
        {
            ManageIgnored.Load(MatchItems, _openItem, new IgnoredTracksList(Paths.IgnoredTracks), Refresh);
            return Pages?.CommonNavigation.OpenWindowAsync("ManageIgnoredWindow") ?? Task.CompletedTask;
        });
    }

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public ObservableCollection<MatchItemViewModel> MatchItems { get; } = new();

    /// <summary>
    /// This view model, as the manage-ignored window reaches it.
    /// </summary>
    public MatchViewModel Match => this;

    public ManageIgnoredViewModel ManageIgnored { get; } = new();

    public bool IsNotBusy
    {
        get => _isNotBusy;
        set => SetProperty(ref _isNotBusy, value);
    }

    public bool IsMatchVisible
    {
        get => _isMatchVisible;
        set => SetProperty(ref _isMatchVisible, value);
    }

    public string MatchButtonText
    {
        get => _matchButtonText;
        set => SetProperty(ref _matchButtonText, value);
    }

    public string StatusText
    {
        get => _statusText;
        set => SetProperty(ref _statusText, value);
    }

    /// <summary>
    /// Takes the <see cref="MatchItemViewModel"/> to open.
    /// </summary>
    public ICommand SelectItemCommand { get; set; }

    public ICommand MatchCommand { get; set; }

    public ICommand ContinueCommand { get; set; }

    public ICommand CancelCommand { get; set; }

    public ICommand BackCommand { get; set; }

    public ICommand CleanListCommand { get; set; }

    public ICommand ShowUserGuide { get; set; }

    private static MainPageNavigationContainer Pages => GlobalContainer.NavigationContainer?.MainPage;

    /// <summary>
    /// Shows the transfer's matches on the match page; true once the user goes on, false when they cancel.
    /// </summary>
    public Task<bool> ReviewAsync(TransferJob job, CancellationToken token)
    {
        Load(job);
        _review = new TaskCompletionSource<bool>();
        var review = _review;
        token.Register(() => review.TrySetCanceled());
        Pages?.PagesNavigation.NavigateTo("MatchPage");
        return review.Task;
    }

    /// <summary>
    /// Takes a transfer's matches: an item per transferred item, the destination as the target.
    /// </summary>
    public void Load(TransferJob job)
    {
        _job = job;
        _openItem = null;
        Title = $"{job.SourceName} → {job.Destination.Name}";
        Target = new MatchTarget { Service = new MusicServiceModel { Info = job.Destination.ServiceInfo, Icon = job.Destination.Icon } };
        Search.DestinationServiceImage = job.Destination.ServiceInfo.LogoClass;
        MatchButtonText = LocalizationProvider.Localization.Match["CheckFoundTracks"];
        MatchItems.Clear();
        foreach (var item in job.Items)
        {
            MatchItems.Add(new MatchItemViewModel(item));
        }

        MatchViewModel.Load(Enumerable.Empty<MatchTrackViewModel>());
        Refresh();
    }

    /// <summary>
    /// Goes on with the transfer (true) or cancels it (false).
    /// </summary>
    public void Complete(bool goOn) => _review?.TrySetResult(goOn);

    /// <summary>
    /// Counts the matches again after they changed.
    /// </summary>
    public void Refresh()
    {
        foreach (var item in MatchItems)
        {
            item.Refresh();
        }

        MatchViewModel.Filter();
        if (_job != null)
        {
            var lowest = SettingsViewModel.TransferSettingsTab.SelectedSearchResultFilterCategory;
            StatusText = string.Format(LocalizationProvider.Localization.Match["TransferredCount"],
                _job.Results.Count(x => x.IsAccepted(lowest)), _job.Results.Count());
        }
    }

    private void OpenItem(MatchItemViewModel item)
    {
        if (item == null)
        {
            return;
        }

        _openItem = item;
        MatchViewModel.SearchQuery = string.Empty;
        MatchViewModel.Load(item.Item.Results.Select(x => new MatchTrackViewModel(x)));
        Pages?.PagesNavigation.NavigateTo("MatchPlaylistPage");
    }

    /// <summary>
    /// Takes out of the open item's match the tracks that would not be transferred (not found, or graded below
    /// the lowest grade the transfer takes).
    /// </summary>
    private void CleanList()
    {
        var lowest = SettingsViewModel.TransferSettingsTab.SelectedSearchResultFilterCategory;
        foreach (var row in MatchViewModel.Items.ToList().Where(x => !x.Track.IsAccepted(lowest)))
        {
            row.Track.IsRemoved = true;
        }

        Refresh();
    }

    /// <summary>
    /// The open item's matches as the search found them.
    /// </summary>
    private void Reset()
    {
        if (_openItem == null || _job == null)
        {
            return;
        }

        foreach (var result in _openItem.Item.Results)
        {
            result.IsRemoved = false;
            result.FoundTrack = result.SearchedTrack;
            result.Grade(_job.Search.Accuracy);
        }

        Refresh();
    }

    /// <summary>
    /// Opens the search-track page for a row: its track, the track found and the other candidates.
    /// </summary>
    private void Compare(MatchTrackViewModel row)
    {
        if (row == null || _job == null)
        {
            return;
        }

        var match = row.Track;
        var result = new MatchSearchResult(match.DesiredTrack)
        {
            FoundTrack = match.FoundTrack,
            Status = match.IsFound ? MatchSearchStatus.Found : MatchSearchStatus.NotFound
        };
        foreach (var candidate in match.Candidates)
        {
            result.SearchResults.Add(new MatchSearchResultTrack(candidate) { ChooseButtonClass = ChooseClass(candidate) });
        }

        var selected = new MatchSearchTrackViewModel(new MatchSearchTrackItem(result, string.Empty, Search.DestinationServiceImage));
        selected.DeleteCommand = ReactiveCommand.Create(() =>
        {
            match.IsRemoved = true;
            Refresh();
            Pages?.NavigateBack();
        });
        row.SelectTrackCommand = ReactiveCommand.Create<MatchSearchResultTrack>(Choose);
        row.MatchSearchVM = Search;
        MatchViewModel.MatchTrackVM = row;
        Target = new MatchTarget { Service = Target.Service, Track = match.DesiredTrack };
        SearchTrack.Tracks.Clear();
        SearchTrack.Tracks.Add(selected);
        SearchTrack.SelectedTrack = selected;
        Pages?.PagesNavigation.NavigateTo("MatchSearchTrackPage");
    }

    /// <summary>
    /// A candidate (of the search or of the manual search) becomes the found track of the compared row, which is
    /// graded again.
    /// </summary>
    private void Choose(MatchSearchResultTrack candidate)
    {
        var row = MatchViewModel.MatchTrackVM;
        if (candidate?.Track == null || row == null || _job == null)
        {
            return;
        }

        var match = row.Track;
        if (!match.Candidates.Contains(candidate.Track))
        {
            match.Candidates.Add(candidate.Track);
            SearchTrack.SelectedTrack?.Item.Result.SearchResults.Add(new MatchSearchResultTrack(candidate.Track));
        }

        match.IsRemoved = false;
        match.FoundTrack = candidate.Track;
        match.Grade(_job.Search.Accuracy);
        if (SearchTrack.SelectedTrack?.Item.Result is { } shown && shown.OriginalTrack == match.DesiredTrack)
        {
            shown.FoundTrack = candidate.Track;
            shown.Status = MatchSearchStatus.Found;
            foreach (var choice in shown.SearchResults)
            {
                choice.ChooseButtonClass = ChooseClass(choice.Track);
            }
        }

        foreach (var choice in Search.Tracks)
        {
            choice.ChooseButtonClass = ChooseClass(choice.Track);
        }

        Refresh();
    }

    private string ChooseClass(IxmeRenTrack track) =>
        MatchViewModel.MatchTrackVM?.Track.FoundTrack == track ? Constants.Commands.Chosen : Constants.Commands.Choose;

    /// <summary>
    /// The manual search window for the compared row, its query the track's title and artist.
    /// </summary>
    private Task OpenManualSearchAsync()
    {
        var match = MatchViewModel.MatchTrackVM?.Track;
        if (match == null)
        {
            return Task.CompletedTask;
        }

        Search.SearchText = $"{match.DesiredTrack.Title} {match.DesiredTrack.Artist}".Trim();
        Search.Tracks.Clear();
        return Pages?.CommonNavigation.OpenWindowAsync("MatchSearchTrackWindow") ?? Task.CompletedTask;
    }

    private async Task SearchManuallyAsync()
    {
        if (_job?.Search == null || string.IsNullOrWhiteSpace(Search.SearchText) || Search.IsLoading)
        {
            return;
        }

        Search.IsLoading = true;
        try
        {
            var tracks = await _job.Search.SearchTextAsync(Search.SearchText.Trim(), CancellationToken.None);
            Search.Tracks.Clear();
            foreach (var track in tracks)
            {
                Search.Tracks.Add(new MatchSearchResultTrack(track) { ChooseButtonClass = ChooseClass(track) });
            }
        }
        catch (Exception exception)
        {
            Search.Tracks.Clear();
            _ = MessageBoxManager.MessageBox.ShowError(exception.Message);
        }
        finally
        {
            Search.IsLoading = false;
        }
    }
}
