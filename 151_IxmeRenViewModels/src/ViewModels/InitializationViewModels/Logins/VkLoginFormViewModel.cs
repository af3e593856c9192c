using System;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.NativeWebView.Events;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

/// <summary>
/// The VK sign-in: login and password in the form, and a web view that the sign-in drives
/// (NavigateTo, set by the form) and whose requests it watches for the token address.
/// </summary>
public class VkLoginFormViewModel : LoginViewModelBase
{
    private string _login = string.Empty;
    private string _password = string.Empty;
    private string _currentState = string.Empty;

    public VkLoginFormViewModel(string serviceName, string tokenUrlPrefix, Func<AccountInfo, Task> authorize)
        : base(serviceName, authorize)
    {
        TokenUrlPrefix = tokenUrlPrefix;
        LoginCommand = ReactiveCommand.CreateFromTask(LoginAsync);
    }

    public const string TokenUrlKey = "TokenUrl";

    public string TokenUrlPrefix { get; }

    public string Login
    {
        get => _login;
        set => SetProperty(ref _login, value ?? string.Empty);
    }

    public string Password
    {
        get => _password;
        set => SetProperty(ref _password, value ?? string.Empty);
    }

    public string CurrentState
    {
        get => _currentState;
        set => SetProperty(ref _currentState, value ?? string.Empty);
    }

    /// <summary>
    /// Opens an address in the form's web view.
    /// </summary>
    public Action<string> NavigateTo { get; set; }

    public ReactiveCommand<Unit, Unit> LoginCommand { get; }

    /// <summary>
    /// A request of the web view; the one to the token address completes the sign-in.
    /// </summary>
    public Task OnResourceRequestedAsync(object sender, ResourceRequestedEventArgs e)
    {
        var url = e?.Url?.ToString();
        if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(TokenUrlPrefix)
                                      || !url.StartsWith(TokenUrlPrefix, StringComparison.OrdinalIgnoreCase))
        {
            return Task.CompletedTask;
        }

        var accountInfo = new AccountInfo { DisplayName = Login };
        accountInfo.SaveCred(TokenUrlKey, url);
        return AuthorizeAsync(accountInfo);
    }

    private Task LoginAsync()
    {
        var accountInfo = new AccountInfo { DisplayName = Login };
        accountInfo.SaveCred(AuthKeys.Login, Login);
        accountInfo.SaveCred(AuthKeys.Password, Password);
        return AuthorizeAsync(accountInfo);
    }
}
