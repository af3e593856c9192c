/*
 * Wraps the service's second-step code into an AccountInfo under AuthKeys.Code for the base's
 * authorize step, and offers a help command that opens an optional page.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

/// <summary>
/// The second step of a sign-in: the code the service sent to the user.
/// </summary>
public class TwoFactorLoginViewModel : LoginViewModelBase
{
    public TwoFactorLoginViewModel(string serviceName, Func<AccountInfo, Task> authorize, string helpUrl = null)
        : base(serviceName, authorize)
    {
        HelpCommand = ReactiveCommand.Create(() =>
        {
            // With no help address the command does nothing.
            if (!string.IsNullOrEmpty(helpUrl))
            {
                helpUrl.OpenUrl();
            }
        });
    }

    public ReactiveCommand<Unit, Unit> HelpCommand { get; }

    public Task AuthorizeWithCodeAsync(string code)
    {
        var accountInfo = new AccountInfo();
        // The code is stored as given, neither trimmed nor checked for blank.
        accountInfo.SaveCred(AuthKeys.Code, code);
        return AuthorizeAsync(accountInfo);
    }
}
