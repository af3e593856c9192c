using System;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.Templates.LoginPage;

/// <summary>
/// The Discogs sign-in form: the user name and the code that Discogs' authorization page (opened in the browser)
/// gives, in the login-and-password form, and the help on where to find them (the Discogs help page).
/// </summary>
public class DiscogsControlViewModel : CredsFormLoginViewModel
{
    public DiscogsControlViewModel(string serviceName, Func<AccountInfo, Task> authorize) : base(serviceName, authorize)
    {
        Command_Help = ServiceHelp.OpenHelpCommand;
    }

    public HelpViewModel Help => ServiceHelp;

    public ReactiveCommand<Unit, Unit> Command_Help { get; }
}
