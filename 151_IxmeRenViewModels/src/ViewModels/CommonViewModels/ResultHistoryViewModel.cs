using System.Collections.ObjectModel;
using System.Windows.Input;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.TransferHistory;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The transfer history page: past transfers, the commands of each row's drop-down, and printing.
/// </summary>
public class ResultHistoryViewModel : ViewModelBase
{
    private ResultHistoryItem _selectedResultHistoryItem;

    public ObservableCollection<ResultHistoryItem> ResultHistoryItems { get; } = new();

    public ResultHistoryItem SelectedResultHistoryItem
    {
        get => _selectedResultHistoryItem;
        set => SetProperty(ref _selectedResultHistoryItem, value);
    }

    public ObservableCollection<TransferHistoryDropdownCommand> CommandViewModels { get; } = new();

    public SelectPrinterViewModel SelectPrinterVm { get; } = new();

    /// <summary>
    /// Takes the <see cref="ResultHistoryItem"/> whose details to open.
    /// </summary>
    public ICommand NavigateToDetails { get; set; }

    public ICommand SaveTemplate { get; set; }

    public ICommand ShowPrint { get; set; }
}
