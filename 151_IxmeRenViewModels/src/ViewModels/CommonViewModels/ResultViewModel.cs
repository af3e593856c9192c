using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Avalonia.Controls.ApplicationLifetimes;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Constants;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The transfer result page: the playlist's names, the status tabs (found, not found, ignored), and the groups of
/// tracks of the selected status, one per transferred item. The template buttons save the tracks as a file that
/// can be transferred again later.
/// </summary>
public class ResultViewModel : ViewModelBase
{
    private ResultPlaylistEntity _playlistEntity = new(string.Empty, string.Empty);
    private ResultStatusFilterItem _selectedProblemStatusSegment;
    private ResultHistoryViewModel _resultHistoryVm;
    private IReadOnlyList<ResultHistoryEntry> _entries = Array.Empty<ResultHistoryEntry>();
    private bool _isTemplateTipVisible;

    public ResultViewModel()
    {
        ResultSegments.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(IsEmpty));
        var empty = LocalizationProvider.Localization.Texts.NoTracks;
        StatusFilterItems.Add(new ResultStatusFilterItem(ResultHistoryConstants.Found, ResultHistoryConstants.FoundDescription, empty));
        StatusFilterItems.Add(new ResultStatusFilterItem(ResultHistoryConstants.NotFound, ResultHistoryConstants.NotFoundDescription, empty));
        StatusFilterItems.Add(new ResultStatusFilterItem(ResultHistoryConstants.Ignored, ResultHistoryConstants.IgnoredDescription, empty));
        _selectedProblemStatusSegment = StatusFilterItems[0];
        OnNavigatedTo = ReactiveCommand.Create(ShowSegments);
        GoBackCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
        OpenHelpCommand = ReactiveCommand.Create(() =>
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("ResultHelpPage"));
        CopyPlaylistNameCommand = ReactiveCommand.CreateFromTask<string>(CopyAsync);
        SelectStatusFilterCommand = ReactiveCommand.Create<ResultStatusFilterItem>(item => SelectedProblemStatusSegment = item);
        CloseTemplateTipCommand = ReactiveCommand.Create(() => IsTemplateTipVisible = false);
        TemplateSettings.OpenTemplateCommand = ReactiveCommand.CreateFromTask(() => OpenTemplateAsync(
            _entries.Select(x => Segment(x.Name, x.Found.Concat(x.NotFound).Concat(x.Failed).Concat(x.Ignored)))));
        TemplateSettings.SelectTemplateCommand = ReactiveCommand.CreateFromTask<ResultSegmentViewModel>(segment =>
            OpenTemplateAsync(segment == null ? Enumerable.Empty<ResultSegmentViewModel>() : new[] { segment }));
    }

    public ResultPlaylistEntity PlaylistEntity
    {
        get => _playlistEntity;
        set => this.RaiseAndSetIfChanged(ref _playlistEntity, value);
    }

    public ResultInfoViewModel ResultInfo { get; } = new();

    public ResultTemplateSettingsViewModel TemplateSettings { get; } = new();

    public ObservableCollection<ResultStatusFilterItem> StatusFilterItems { get; } = new();

    public ResultStatusFilterItem SelectedProblemStatusSegment
    {
        get => _selectedProblemStatusSegment;
        set
        {
            this.RaiseAndSetIfChanged(ref _selectedProblemStatusSegment, value);
            ShowSegments();
        }
    }

    public ObservableCollection<ResultSegmentViewModel> ResultSegments { get; } = new();

    /// <summary>
    /// True while the selected status has no group to show.
    /// </summary>
    public bool IsEmpty => ResultSegments.Count == 0;

    public bool IsTemplateTipVisible
    {
        get => _isTemplateTipVisible;
        set => this.RaiseAndSetIfChanged(ref _isTemplateTipVisible, value);
    }

    /// <summary>
    /// The transfer history page, reached from the result; its rows show their results here.
    /// </summary>
    public ResultHistoryViewModel ResultHistoryVm
    {
        get => _resultHistoryVm;
        set
        {
            _resultHistoryVm = value;
            if (value != null)
            {
                value.Result = this;
            }
        }
    }

    /// <summary>
    /// Picks the tracks of this result that go into its export.
    /// </summary>
    public TransferResult.ExportTransferResultConfiguratorViewModel ExportTransferResultConfiguratorVm { get; } = new();

    /// <summary>
    /// The items of the result shown.
    /// </summary>
    public IReadOnlyList<ResultHistoryEntry> Entries => _entries;

    /// <summary>
    /// Run when the page is shown.
    /// </summary>
    public ICommand OnNavigatedTo { get; set; }

    public ICommand GoBackCommand { get; set; }

    public ICommand OpenHelpCommand { get; set; }

    /// <summary>
    /// Takes the name to copy.
    /// </summary>
    public ICommand CopyPlaylistNameCommand { get; set; }

    /// <summary>
    /// Takes the <see cref="ResultStatusFilterItem"/> to show.
    /// </summary>
    public ICommand SelectStatusFilterCommand { get; set; }

    public ICommand CloseTemplateTipCommand { get; set; }

    /// <summary>
    /// Shows the result of a transfer (its items), from its found tracks.
    /// </summary>
    public void Show(IReadOnlyList<ResultHistoryEntry> entries)
    {
        _entries = entries ?? Array.Empty<ResultHistoryEntry>();
        PlaylistEntity = new ResultPlaylistEntity(string.Join(", ", _entries.Select(x => x.Name).Distinct()),
            $"{string.Join(", ", _entries.Select(x => x.TargetName).Distinct())} ({string.Join(", ", _entries.Select(x => x.Destination).Distinct())})");
        var missed = _entries.Sum(x => x.NotFound.Count + x.Failed.Count);
        ResultInfo.StateClass = missed == 0 ? "Success" : _entries.Sum(x => x.Found.Count) == 0 ? "Failed" : "Warning";
        _selectedProblemStatusSegment = StatusFilterItems[0];
        this.RaisePropertyChanged(nameof(SelectedProblemStatusSegment));
        ShowSegments();
    }

    /// <summary>
    /// The groups of the selected status: one per item, with its tracks of that status.
    /// </summary>
    private void ShowSegments()
    {
        ResultSegments.Clear();
        var status = SelectedProblemStatusSegment?.Text;
        foreach (var entry in _entries)
        {
            var tracks = status switch
            {
                ResultHistoryConstants.NotFound => entry.NotFound.Concat(entry.Failed),
                ResultHistoryConstants.Ignored => entry.Ignored,
                _ => entry.Found
            };
            var segment = Segment(entry.Name, tracks);
            if (segment.Tracks.Count > 0)
            {
                ResultSegments.Add(segment);
            }
        }

        foreach (var segment in ResultSegments)
        {
            segment.IsOneTab = ResultSegments.Count == 1;
            segment.IsExpanded = true;
        }
    }

    private static ResultSegmentViewModel Segment(string title, IEnumerable<ResultTrack> tracks)
    {
        var segment = new ResultSegmentViewModel(title);
        foreach (var track in tracks)
        {
            segment.Tracks.Add(new TrackResultViewModel(track));
        }

        return segment;
    }

    /// <summary>
    /// Opens the export configurator with these groups' tracks.
    /// </summary>
    public Task OpenTemplateAsync(IEnumerable<ResultSegmentViewModel> segments)
    {
        ExportTransferResultConfiguratorVm.Load(segments);
        return GlobalContainer.NavigationContainer?.MainPage?.CommonNavigation.OpenWindowAsync("ExportTransferResultConfiguratorWindow")
               ?? Task.CompletedTask;
    }

    /// <summary>
    /// The template of past transfers (the history's): every track of their items.
    /// </summary>
    public Task OpenTemplateAsync(IEnumerable<ResultHistoryEntry> entries) =>
        OpenTemplateAsync(entries.Select(x => Segment(x.Name, x.Found.Concat(x.NotFound).Concat(x.Failed).Concat(x.Ignored))));

    private static async Task CopyAsync(string text)
    {
        var clipboard = (Avalonia.Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.MainWindow?.Clipboard;
        if (clipboard != null && !string.IsNullOrEmpty(text))
        {
            await clipboard.SetTextAsync(text);
        }
    }
}
