using System.Collections.ObjectModel;
using System.Windows.Input;
using IxmeRen.ViewModels.Constants;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The transfer result page: the playlist's names, the status tabs, and the groups of tracks of
/// the selected status.
/// </summary>
public class ResultViewModel : ViewModelBase
{
    private ResultPlaylistEntity _playlistEntity = new(string.Empty, string.Empty);
    private ResultStatusFilterItem _selectedProblemStatusSegment;
    private bool _isTemplateTipVisible;

    public ResultViewModel()
    {
        ResultSegments.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(IsEmpty));
        StatusFilterItems.Add(new ResultStatusFilterItem(ResultHistoryConstants.Found, ResultHistoryConstants.FoundDescription, string.Empty));
        StatusFilterItems.Add(new ResultStatusFilterItem(ResultHistoryConstants.NotFound, ResultHistoryConstants.NotFoundDescription, string.Empty));
        StatusFilterItems.Add(new ResultStatusFilterItem(ResultHistoryConstants.Ignored, ResultHistoryConstants.IgnoredDescription, string.Empty));
        _selectedProblemStatusSegment = StatusFilterItems[0];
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
        set => this.RaiseAndSetIfChanged(ref _selectedProblemStatusSegment, value);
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
    /// The transfer history page, reached from the result.
    /// </summary>
    public ResultHistoryViewModel ResultHistoryVm { get; set; }

    /// <summary>
    /// Picks the tracks of this result that go into its export.
    /// </summary>
    public TransferResult.ExportTransferResultConfiguratorViewModel ExportTransferResultConfiguratorVm { get; } = new();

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
}
