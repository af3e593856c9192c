using System.Collections.ObjectModel;
using System.Windows.Input;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The printer choice shown over the transfer history before its tracks are printed.
/// </summary>
public class SelectPrinterViewModel : ViewModelBase
{
    private string _selectedPrinter;
    private bool _showPrintDialog;

    public ObservableCollection<string> AvailablePrinters { get; } = new();

    public string SelectedPrinter
    {
        get => _selectedPrinter;
        set => SetProperty(ref _selectedPrinter, value);
    }

    /// <summary>
    /// True while the printer choice covers the history list.
    /// </summary>
    public bool ShowPrintDialog
    {
        get => _showPrintDialog;
        set => SetProperty(ref _showPrintDialog, value);
    }

    public ICommand ConfirmSelectPrinter { get; set; }

    public ICommand CancelSelectPrinter { get; set; }
}
