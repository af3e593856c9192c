using System;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.Templates.LoginPage;

/// <summary>
/// The Shazam sign-in form: the user's e-mail, to which Shazam sends a sign-in link (SendLink, which the section hands
/// in), then that link pasted in; or, with "use link", the link of a shared library straight away. The sign-in goes
/// on with the link (the credential LinkKey).
/// </summary>
public class ShazamLoginViewModel : LoginViewModelBase
{
    public const string LinkKey = "Link";

    private readonly Func<string, Task> _sendLink;
    private bool _isEmailLoginEnabled = true;
    private bool _isLinkLoginEnabled;
    private string _email = string.Empty;

    public ShazamLoginViewModel(string serviceName, Func<string, Task> sendLink, Func<AccountInfo, Task> authorize)
        : base(serviceName, authorize)
    {
        _sendLink = sendLink;
        LoginByEmailCommand = ReactiveCommand.CreateFromTask<string>(SendLinkAsync);
        LoginByLinkCommand = ReactiveCommand.CreateFromTask<string>(LoginByLinkAsync);
        CancelCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
        Command_Help = ServiceHelp.OpenHelpCommand;
    }

    public bool IsEmailLoginEnabled
    {
        get => _isEmailLoginEnabled;
        set => this.RaiseAndSetIfChanged(ref _isEmailLoginEnabled, value);
    }

    /// <summary>
    /// The link's field; the "use link" box turns it on (and the e-mail's off).
    /// </summary>
    public bool IsLinkLoginEnabled
    {
        get => _isLinkLoginEnabled;
        set
        {
            this.RaiseAndSetIfChanged(ref _isLinkLoginEnabled, value);
            IsEmailLoginEnabled = !value;
        }
    }

    public ReactiveCommand<string, Unit> LoginByEmailCommand { get; }

    public ReactiveCommand<string, Unit> LoginByLinkCommand { get; }

    public ReactiveCommand<Unit, Unit> CancelCommand { get; }

    /// <summary>
    /// The form's help (how to sign in to Shazam).
    /// </summary>
    public ReactiveCommand<Unit, Unit> Command_Help { get; }

    /// <summary>
    /// What the form's help link binds (MainViewModel.Command_Help): the form's own help.
    /// </summary>
    public ShazamLoginViewModel MainViewModel => this;

    private async Task SendLinkAsync(string email)
    {
        if (string.IsNullOrWhiteSpace(email))
        {
            return;
        }

        _email = email.Trim();
        await (_sendLink?.Invoke(_email) ?? Task.CompletedTask);
        IsLinkLoginEnabled = true;
    }

    private Task LoginByLinkAsync(string link)
    {
        if (string.IsNullOrWhiteSpace(link))
        {
            return Task.CompletedTask;
        }

        var accountInfo = new AccountInfo { DisplayName = _email };
        accountInfo.SaveCred(LinkKey, link.Trim());
        return AuthorizeAsync(accountInfo);
    }
}
