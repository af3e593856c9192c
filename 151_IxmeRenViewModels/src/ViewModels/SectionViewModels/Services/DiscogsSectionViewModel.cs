using System;
using System.Linq;
using System.Threading.Tasks;
using Discogs;
using User = Discogs.User;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Shared.Sentry;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Templates.LoginPage;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Discogs (125): signed in by OAuth 1: the form opens Discogs' authorization page in the browser (DiscogsClientApi's
/// request token), and the user types the user name and the code that the page gives (DiscogsControlViewModel); the
/// access token is kept with the account. The user's lists and their releases. The client neither searches nor
/// writes.
/// </summary>
public class DiscogsSectionViewModel : ServiceSectionViewModel
{
    private const string AccessTokenSecretKey = "AccessTokenSecret";

    public DiscogsSectionViewModel() : base("Discogs")
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => Items(await Task.Run(() => new DiscogsClientApi().GetPlaylists()),
                x => Playlist(x.id.ToString(), x.name, description: x.description)),
            async list => Tracks(await Task.Run(() => new DiscogsClientApi().GetReleases(list.Id)), x =>
            {
                var parts = (x.display_title ?? string.Empty).Split(" - ", 2);
                return parts.Length == 2 ? Track(parts[1], parts[0]) : Track(x.display_title, null);
            }));
    }

    protected override string HelpPageKey => "DiscogsHelpPage";

    /// <summary>
    /// The form, while Discogs' authorization page opens in the browser.
    /// </summary>
    protected override LoginViewModelBase CreateLoginForm()
    {
        _ = OpenAuthorizationPageAsync();
        return WithHelp(new DiscogsControlViewModel(Name, AuthorizeAsync)
        {
            FormClass = "DiscogsForm",
            LoginPlaceholder = "User name",
            PasswordPlaceholder = "Code"
        });
    }

    private async Task OpenAuthorizationPageAsync()
    {
        try
        {
            var url = await Task.Run(() => new DiscogsClientApi().GetUrl());
            IxmeRenLogger.Logger.LogInfo("Discogs sign-in: " + url);
            url.OpenUrl();
        }
        catch (Exception exception)
        {
            ShowError($"Discogs' authorization page can't be had: {exception.Message}");
        }
    }

    /// <summary>
    /// The code gives the access token at the first sign-in; a saved account goes on with its token.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var token = Cred(accountInfo, AccessTokenKey);
        if (!string.IsNullOrEmpty(token))
        {
            DiscogsClientApi.User = new User
            {
                accessToken = new[] { token, Cred(accountInfo, AccessTokenSecretKey) },
                username = Login(accountInfo)
            };
            return Login(accountInfo);
        }

        var code = Required(Password(accountInfo), "code");
        User user;
        try
        {
            user = await Task.Run(() => new DiscogsClientApi().GetAccessToken(code));
        }
        catch (NullReferenceException)
        {
            throw new InvalidOperationException("Discogs gave no authorization page for this code; open it again from the sign-in.");
        }

        if (user?.id == 0 || user?.accessToken == null)
        {
            throw new InvalidOperationException("Discogs did not accept the code.");
        }

        accountInfo.Credentials.Remove(AuthKeys.Password);
        accountInfo.SaveCred(AuthKeys.Login, user.username);
        accountInfo.SaveCred(AccessTokenKey, user.accessToken[0]);
        accountInfo.SaveCred(AccessTokenSecretKey, user.accessToken.ElementAtOrDefault(1));
        return user.username;
    }

    protected override Task SignOutAsync()
    {
        DiscogsClientApi.User = null;
        return Task.CompletedTask;
    }
}
