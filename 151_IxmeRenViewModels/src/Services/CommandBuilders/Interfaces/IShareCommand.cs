using System.Collections.Generic;
using System.Reactive;
using System.Windows.Input;
using IxmeRen.ViewModels.Services.CommandBuilders.ShareActionViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.CommandBuilders.Interfaces;

/// <summary>
/// What the share dialog binds to: the link, the places to share it to, and the commands.
/// </summary>
public interface IShareCommand
{
    string Link { get; }

    IEnumerable<IShareActionViewModelBase> ShareActions { get; }

    /// <summary>
    /// Takes the <see cref="IShareActionViewModelBase"/> that was clicked.
    /// </summary>
    ICommand ShareCommand { get; }

    ICommand CopyCommand { get; }

    /// <summary>
    /// The close button of the dialog's command template.
    /// </summary>
    ICommand CancelCommand { get; }

    /// <summary>
    /// Raised when the dialog should close; the dialog registers the handler.
    /// </summary>
    Interaction<Unit, Unit> CloseDialog { get; }
}
