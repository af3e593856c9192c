/*
 * Drives a two-step e-mail sign-in: SendCodeCommand keeps the trimmed address, awaits the
 * handed-in sender and switches the input flags to the code step; LoginCommand then packs that
 * address and the trimmed code into an AccountInfo for the base's authorize step.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

/// <summary>
/// A sign-in by e-mail: the user enters the e-mail, the service sends a code there (SendCode, which
/// the section hands in), and the user enters the code.
/// </summary>
public class EmailCodeLoginViewModel : LoginViewModelBase
{
    private readonly Func<string, Task> _sendCode;
    /// <summary>
    /// Both flags change together, so exactly one step is active; the e-mail step starts active.
    /// </summary>
    private bool _isEmailInputActive = true;
    private bool _isCodeInputActive;
    private string _email = string.Empty;

    public EmailCodeLoginViewModel(string serviceName, Func<string, Task> sendCode, Func<AccountInfo, Task> authorize)
        : base(serviceName, authorize)
    {
        _sendCode = sendCode;
        SendCodeCommand = ReactiveCommand.CreateFromTask<string>(SendCodeAsync);
        LoginCommand = ReactiveCommand.CreateFromTask<string>(LoginAsync);
    }

    public bool IsEmailInputActive
    {
        get => _isEmailInputActive;
        private set => SetProperty(ref _isEmailInputActive, value);
    }

    public bool IsCodeInputActive
    {
        get => _isCodeInputActive;
        private set => SetProperty(ref _isCodeInputActive, value);
    }

    public ReactiveCommand<string, Unit> SendCodeCommand { get; }

    public ReactiveCommand<string, Unit> LoginCommand { get; }

    /// <summary>
    /// Back to the e-mail step.
    /// </summary>
    public void Reset()
    {
        _email = string.Empty;
        IsEmailInputActive = true;
        IsCodeInputActive = false;
    }

    private async Task SendCodeAsync(string email)
    {
        if (string.IsNullOrWhiteSpace(email))
        {
            return;
        }

        _email = email.Trim();
        // With no sender the step still advances; if the sender throws, the flags stay on the
        // e-mail step.
        await (_sendCode?.Invoke(_email) ?? Task.CompletedTask);
        IsEmailInputActive = false;
        IsCodeInputActive = true;
    }

    private Task LoginAsync(string code)
    {
        if (string.IsNullOrWhiteSpace(code))
        {
            return Task.CompletedTask;
        }

        // Blank codes stopped above; the address kept by SendCodeAsync is both the account's name
        // and its login.
        var accountInfo = new AccountInfo { DisplayName = _email };
        accountInfo.SaveCred(AuthKeys.Login, _email);
        accountInfo.SaveCred(AuthKeys.Code, code.Trim());
        return AuthorizeAsync(accountInfo);
    }
}
