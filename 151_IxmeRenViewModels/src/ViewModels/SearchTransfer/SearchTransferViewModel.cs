using System.Windows.Input;
using IxmeRen.ViewModels.Constants;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.SearchTransfer;

/// <summary>
/// The search-before-transfer page: its result and the way back (to the match page).
/// </summary>
public class SearchTransferViewModel : ViewModelBase
{
    public SearchTransferViewModel()
    {
        BackCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
    }

    public SearchTransferResultViewModel Result { get; } = new();

    public ICommand BackCommand { get; set; }
}
