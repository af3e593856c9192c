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
    private MatchViewModels.MatchViewModel _matchVM;

    /// <summary>
    /// Shared by every match page and window.
    /// </summary>
    public MatchViewModels.MatchViewModel MatchVM => _matchVM ??= new MatchViewModels.MatchViewModel { Main = this };

    /// <summary>
    /// The match view model and its target, as the match search window reaches them from here.
    /// </summary>
    public MatchViewModels.MatchViewModel Match => MatchVM;

    public MatchViewModels.MatchTarget MatchTarget => MatchVM.Target;

    public ResultViewModel ResultVM
    {
        get => _resultVM;
        set => SetProperty(ref _resultVM, value);
    }

    public SearchTransferViewModel SearchTransfer { get; } = new();
}
