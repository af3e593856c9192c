using System.Windows.Input;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// Base of the command dialogs' view models: the bottom bar of every command window runs
/// <see cref="CancelCommand"/> when the user cancels, before the window closes.
/// </summary>
public abstract class CommandDialogViewModelBase : ViewModelBase
{
    public ICommand CancelCommand { get; set; }
}
