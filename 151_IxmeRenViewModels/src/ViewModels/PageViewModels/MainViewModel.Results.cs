using IxmeRen.ViewModels.ViewModels.CommonViewModels;
using IxmeRen.ViewModels.ViewModels.SearchTransfer;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The pages of a transfer's match and result: the match pages' shared view model, the result with
/// its history, and the search-before-transfer result.
/// </summary>
public partial class MainViewModel
{
    private ResultViewModel _resultVM = new() { ResultHistoryVm = new ResultHistoryViewModel() };

    /// <summary>
    /// Shared by every match page and window.
    /// </summary>
    public MatchViewModels.MatchViewModel MatchVM { get; } = new();

    public ResultViewModel ResultVM
    {
        get => _resultVM;
        set => SetProperty(ref _resultVM, value);
    }

    public SearchTransferViewModel SearchTransfer { get; } = new();
}
