using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Avalonia.Media;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.ViewModels.MatchViewModels;
using IxmeRen.ViewModels.ViewModels.TransferViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.SearchTransfer;

/// <summary>
/// What the search found before the transfer writes (the match page's found tracks): each playlist with its tracks,
/// the track found for each and the other candidates, and how many matches are excellent (or good), normal or bad.
/// Each command takes the <see cref="SearchPlaylistResult"/>: search similar (the tracks not found, by their title
/// alone), transfer the ticked tracks of the ticked playlists, or transfer them with their first alternative.
/// </summary>
public class SearchTransferResultViewModel : ViewModelBase
{
    private TransferJob _job;
    private MatchViewModels.MatchViewModel _match;

    public SearchTransferResultViewModel()
    {
        SearchSimilarCommand = ReactiveCommand.CreateFromTask<SearchPlaylistResult>(SearchSimilarAsync);
        TransferCommand = ReactiveCommand.Create<SearchPlaylistResult>(_ => Transfer(false));
        TransferAlternativeCommand = ReactiveCommand.Create<SearchPlaylistResult>(_ => Transfer(true));
    }

    public ObservableCollection<SearchPlaylistResult> Playlists { get; } = new();

    public ICommand SearchSimilarCommand { get; set; }

    public ICommand TransferCommand { get; set; }

    public ICommand TransferAlternativeCommand { get; set; }

    /// <summary>
    /// Shows a transfer's search; the match view model goes on with the transfer.
    /// </summary>
    public void Load(TransferJob job, MatchViewModels.MatchViewModel match)
    {
        _job = job;
        _match = match;
        Playlists.Clear();
        if (job == null)
        {
            return;
        }

        var lowest = SettingsViewModel.TransferSettingsTab.SelectedSearchResultFilterCategory;
        foreach (var item in job.Items)
        {
            var playlist = new SearchPlaylistResult(item.Title) { Item = item, IsExpanded = job.Items.Count == 1 };
            var number = 0;
            foreach (var result in item.Results.Where(x => !x.IsIgnored && !x.IsRemoved))
            {
                var track = new SearchTrackResult(++number, result.DesiredTrack) { Match = result, IsSelected = result.IsAccepted(lowest) };
                foreach (var alternative in result.Candidates.Where(x => x != result.FoundTrack))
                {
                    track.Alternatives.Add(new SearchTrackResult(number, result.DesiredTrack) { FoundTrack = alternative });
                }

                playlist.Tracks.Add(track);
            }

            Playlists.Add(playlist);
            Refresh(playlist);
        }
    }

    /// <summary>
    /// The playlist's found tracks, coloured by their grades, and its counts.
    /// </summary>
    private static void Refresh(SearchPlaylistResult playlist)
    {
        foreach (var track in playlist.Tracks)
        {
            var match = track.Match;
            track.FoundTrack = match.FoundTrack;
            track.TitleForeground = Brush(match, match.SearchResultGradeCategory);
            track.ArtistForeground = Brush(match, match.ArtistGradeCategory);
            track.AlbumForeground = Brush(match, match.AlbumGradeCategory);
        }

        var found = playlist.Tracks.Select(x => x.Match).Where(x => x.IsFound).ToList();
        playlist.ExcellentCount = found.Count(x => x.GlobalCategory <= SearchResultGradeCategory.Good);
        playlist.NormalCount = found.Count(x => x.GlobalCategory == SearchResultGradeCategory.Normal);
        playlist.BadCount = found.Count(x => x.GlobalCategory == SearchResultGradeCategory.Bad);
        playlist.Summary = string.Format(LocalizationProvider.Localization.Match["FoundCount"], found.Count, playlist.Tracks.Count);
        playlist.InfoTip = string.Join(System.Environment.NewLine, LocalizationProvider.Localization.Strings.MatchHelpText4,
            LocalizationProvider.Localization.Strings.MatchHelpText5, LocalizationProvider.Localization.Strings.MatchHelpText6,
            LocalizationProvider.Localization.Strings.MatchHelpText7);
    }

    private static IBrush Brush(TrackMatchResult match, SearchResultGradeCategory grade) => !match.IsFound
        ? null
        : grade switch
        {
            SearchResultGradeCategory.Excellent or SearchResultGradeCategory.Good => Brushes.Green,
            SearchResultGradeCategory.Normal => Brushes.DarkOrange,
            _ => Brushes.Red
        };

    /// <summary>
    /// Searches again the playlist's tracks not found, by their title alone.
    /// </summary>
    private async Task SearchSimilarAsync(SearchPlaylistResult playlist)
    {
        if (playlist == null || _job?.Search == null)
        {
            return;
        }

        foreach (var track in playlist.Tracks.Where(x => !x.Match.IsFound))
        {
            var found = await _job.Search.SearchTextAsync(track.SourceTrack.Title, CancellationToken.None);
            var match = track.Match;
            match.Candidates.AddRange(found.Where(x => !match.Candidates.Contains(x)));
            match.FoundTrack = match.Candidates.FirstOrDefault();
            match.Grade(_job.Search.Accuracy);
            foreach (var alternative in match.Candidates.Skip(1))
            {
                track.Alternatives.Add(new SearchTrackResult(track.Number, track.SourceTrack) { FoundTrack = alternative });
            }
        }

        Refresh(playlist);
        _match?.Refresh();
    }

    /// <summary>
    /// Goes on with the transfer: the ticked tracks of the ticked playlists (with their first alternative where
    /// asked) are written, the others are taken out of the match.
    /// </summary>
    private void Transfer(bool alternatives)
    {
        foreach (var playlist in Playlists)
        {
            foreach (var track in playlist.Tracks)
            {
                track.Match.IsRemoved = !playlist.IsSelected || !track.IsSelected;
                if (alternatives && !track.Match.IsRemoved && track.Alternatives.FirstOrDefault()?.FoundTrack is { } alternative)
                {
                    track.Match.FoundTrack = alternative;
                    track.Match.Grade(_job.Search.Accuracy);
                }
            }
        }

        _match?.Refresh();
        _match?.Complete(true);
    }
}
