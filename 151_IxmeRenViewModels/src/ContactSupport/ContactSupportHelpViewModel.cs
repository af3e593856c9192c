using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ContactSupport;

/// <summary>
/// The support help page: log level, support tickets and their list (logic: support issue).
/// </summary>
public class ContactSupportHelpViewModel : HelpViewModel
{
    public ContactSupportHelpViewModel()
    {
        ConfigureLogLevelCommand = ReactiveCommand.Create(() => { });
        CreateSupportTicketCommand = ReactiveCommand.Create(() => { });
        OpenSupportCasesListCommand = ReactiveCommand.Create(() => { });
    }

    public ReactiveCommand<Unit, Unit> ConfigureLogLevelCommand { get; }

    public ReactiveCommand<Unit, Unit> CreateSupportTicketCommand { get; }

    public ReactiveCommand<Unit, Unit> OpenSupportCasesListCommand { get; }

}
