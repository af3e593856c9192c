using System;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// A button of the main view's bottom bar that runs one command of the open tab (share, export):
/// it shows while the tab offers a command of that caption, and runs it on the tab.
/// </summary>
public class TabCommandHandler : ViewModelBase
{
    private readonly string _commandName;
    private readonly Func<TabViewModelBase> _currentTab;

    public TabCommandHandler(string commandName, Func<TabViewModelBase> currentTab)
    {
        _commandName = commandName;
        _currentTab = currentTab;
        Command = ReactiveCommand.CreateFromTask(RunAsync);
    }

    public bool CanRun => FindCommand() != null;

    public bool CanShare => CanRun;

    public bool CanExport => CanRun;

    public ReactiveCommand<Unit, Unit> Command { get; }

    public ReactiveCommand<Unit, Unit> ShareCommand => Command;

    public ReactiveCommand<Unit, Unit> ExportCommand => Command;

    /// <summary>
    /// Tells the button that the open tab changed.
    /// </summary>
    public void Refresh()
    {
        this.RaisePropertyChanged(nameof(CanRun));
        this.RaisePropertyChanged(nameof(CanShare));
        this.RaisePropertyChanged(nameof(CanExport));
    }

    private CommandViewModelBase FindCommand()
    {
        var tab = _currentTab();
        return tab?.Commands.Concat(tab.DropDownCommands).FirstOrDefault(x => x.Name == _commandName);
    }

    private Task RunAsync()
    {
        var command = FindCommand();
        return command == null ? Task.CompletedTask : command.ExecuteAsync(_currentTab());
    }
}
