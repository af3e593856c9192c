/*
 * Reads BeatSource pages through a reader that needs account credentials, kept in one AccountInfo
 * shared by the base class's reader and this section. Signing in checks the user name and password
 * with the parser's login and, only when that call returns without throwing, copies them into the
 * shared account. Signing out empties them, so later reads pass empty strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.MusicServices.WebUrls;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// BeatSource's pages: its page reader sends a signed-in account's token, so the section signs in with the
/// account's user name and password first, and reads each page with them.
/// </summary>
public class BeatSourceUrlSectionViewModel : UnsavedWebUrlSectionViewModel
{
    private readonly AccountInfo _account;

    public BeatSourceUrlSectionViewModel() : this(new AccountInfo())
    {
    }

    /// <summary>
    /// The account is made before the base constructor runs, since the reader lambda can't reach an
    /// instance field; the lambda captures the same object that _account then holds.
    /// </summary>
    private BeatSourceUrlSectionViewModel(AccountInfo account) : base("BeatSource URL", url => Read(account, url))
    {
        _account = account;
        ServiceInfo.RegistrationState = RegistrationState.Nonlogin;
        InitializationManager = new AccountManagerViewModel(this);
    }

    /// <summary>
    /// Reads a BeatSource page with the signed-in account.
    /// </summary>
    public Task<ImportedContent> ReadPageAsync(string url) => Read(_account, url);

    protected override LoginViewModelBase CreateLoginForm() =>
        new CredsFormLoginViewModel(Name, AuthorizeAsync) { FormClass = "LoginAndPasswordForm", LoginPlaceholder = "User name", PasswordPlaceholder = "Password" };

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var login = Cred(accountInfo, AuthKeys.Login);
        await new Lib.BeatSource.UrlParser.UrlParser().LoginAsync(login, Cred(accountInfo, AuthKeys.Password));
        // The copy is taken after the login, so a login that throws leaves the earlier credentials
        // in place.
        _account.Credentials = new Dictionary<string, string>(accountInfo.Credentials);
        return login;
    }

    protected override Task SignOutAsync()
    {
        _account.Credentials.Clear();
        return Task.CompletedTask;
    }

    private static Task<ImportedContent> Read(AccountInfo account, string url) =>
        WebUrlReaders.BeatSource(url, Cred(account, AuthKeys.Login), Cred(account, AuthKeys.Password));

    /// <summary>
    /// A missing key gives an empty string, as happens before the first sign-in or after signing
    /// out.
    /// </summary>
    private static string Cred(AccountInfo account, string key) => account.Credentials.GetValueOrDefault(key, string.Empty);
}
