/*
 * Window code-behind that passes the user's confirm or cancel choice to its transfer view model,
 * then closes itself.
 */
using Avalonia.Controls;
using Avalonia.ReactiveUI;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.ViewModels.TransferViewModels;

namespace IxmeRen.Views.Views.Transfers;

public partial class TransferPlaylistConfiguratorWindow : Window
{
    /// <summary>
    /// Null unless DataContext holds this view model type; both commands below need it set.
    /// </summary>
    private TransferPlaylistConfiguratorViewModel? TransferVm => DataContext as TransferPlaylistConfiguratorViewModel;

    public TransferPlaylistConfiguratorWindow()
    {
        InitializeComponent();
    }

    public void ConfirmCommand()
    {
        // The view model is called before Close.
        TransferVm!.ConfirmTransfer();
        Close();
    }

    public void CancelCommand()
    {
        TransferVm!.CancelTransfer();
        Close();
    }
}
