using System.Reactive;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.Localization;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels;

/// <summary>
/// The sign-in: the user enters an e-mail and a licence key; a key that the licence check grants a
/// full licence opens the main page. Shared by the sign-in page and the sign-in window
/// (GlobalContainer.AuthenticationVm).
/// </summary>
public class SignInPageViewModel : ViewModelBase
{
    private User _currentUser = new();
    private IxmeRenLogin _loginInfoHandler;
    private LicenseInfo _licenseInfo = IxmeRenLogin.LicenseInfo;
    private string _errorMessage = string.Empty;

    public SignInPageViewModel()
    {
        SignInCommand = ReactiveCommand.Create(Authenticate);
        UpgradeToProCommand = ReactiveCommand.Create<string>(OpenPage);
        OpenPremiumPageCommand = UpgradeToProCommand;
        LogOutCommand = ReactiveCommand.Create(LogOut);
    }

    /// <summary>
    /// The user as read at start (key and e-mail from the program's folder).
    /// </summary>
    public User CurrentUser
    {
        get => _currentUser;
        set
        {
            SetProperty(ref _currentUser, value ?? new User());
            Input = new User { Email = _currentUser.Email, Key = _currentUser.Key };
            LicenseInfo = new LicenseInfo(IxmeRenLogin.LicenseInfo.LicenseType, _currentUser.Key);
        }
    }

    public IxmeRenLogin LoginInfoHandler
    {
        get => _loginInfoHandler;
        set => SetProperty(ref _loginInfoHandler, value);
    }

    private User _input = new();

    /// <summary>
    /// What the user types on the sign-in page.
    /// </summary>
    public User Input
    {
        get => _input;
        private set => SetProperty(ref _input, value);
    }

    /// <summary>
    /// The licence; its key is what the user types in the sign-in window.
    /// </summary>
    public LicenseInfo LicenseInfo
    {
        get => _licenseInfo;
        private set => SetProperty(ref _licenseInfo, value);
    }

    public string ErrorMessage
    {
        get => _errorMessage;
        private set => SetProperty(ref _errorMessage, value);
    }

    public ReactiveCommand<Unit, Unit> SignInCommand { get; }

    public ReactiveCommand<string, Unit> UpgradeToProCommand { get; }

    public ReactiveCommand<string, Unit> OpenPremiumPageCommand { get; }

    public ReactiveCommand<Unit, Unit> LogOutCommand { get; }

    /// <summary>
    /// Checks the entered key (from the page's input, or the window's licence field when the page's
    /// is empty); a full licence opens the main page, anything else stays here and shows the refusal.
    /// </summary>
    public void Authenticate()
    {
        var key = string.IsNullOrWhiteSpace(Input.Key) ? LicenseInfo.LicenseKey : Input.Key;
        var license = IxmeRenLogin.ApplyKey(Input.Email?.Trim(), key?.Trim(), out var answer);
        if (!license.IsFullLicense)
        {
            ErrorMessage = answer == LicenseServerAnswer.Unreachable
                ? LocalizationProvider.CurrentLocalization.FailedResponseMessage
                : LocalizationProvider.CurrentLocalization.IncorrectCredentials;
            MessageBox.ShowError(ErrorMessage);
            return;
        }

        ErrorMessage = string.Empty;
        CurrentUser = new User { Email = IxmeRenLogin.Email, Key = IxmeRenLogin.Key };
        LoginInfoHandler = new IxmeRenLogin(CurrentUser);
        GlobalContainer.NavigationContainer?.NavigateToMainPage();
    }

    /// <summary>
    /// The user menu's sign-out: the key is forgotten and the sign-in page shown.
    /// </summary>
    private void LogOut()
    {
        IxmeRenLogin.RemoveKey();
        CurrentUser = new User();
        LoginInfoHandler = new IxmeRenLogin(CurrentUser);
        GlobalContainer.NavigationContainer?.NavigateToSignInPage();
    }

    private static void OpenPage(string url)
    {
        (string.IsNullOrEmpty(url) ? IxmeRenConfig.PremiumPage : url).OpenUrl();
    }
}
