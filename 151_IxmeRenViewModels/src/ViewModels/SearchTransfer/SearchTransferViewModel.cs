using System.Windows.Input;

namespace IxmeRen.ViewModels.ViewModels.SearchTransfer;

/// <summary>
/// The search-before-transfer page: its result and the way back.
/// </summary>
public class SearchTransferViewModel : ViewModelBase
{
    public SearchTransferResultViewModel Result { get; } = new();

    public ICommand BackCommand { get; set; }
}
