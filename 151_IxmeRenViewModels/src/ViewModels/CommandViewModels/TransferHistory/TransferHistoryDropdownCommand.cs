using System.Windows.Input;

namespace IxmeRen.ViewModels.ViewModels.CommandViewModels.TransferHistory;

/// <summary>
/// One entry of the drop-down on a transfer history row: its caption and the command, which takes
/// the row's history item.
/// </summary>
public class TransferHistoryDropdownCommand
{
    public TransferHistoryDropdownCommand(string commandText, ICommand command)
    {
        CommandText = commandText;
        Command = command;
    }

    public string CommandText { get; }

    public ICommand Command { get; }
}
