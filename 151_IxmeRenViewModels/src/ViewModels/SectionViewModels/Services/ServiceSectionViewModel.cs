using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Threading;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Lib.ExternalApiClient.Models;
using IxmeRen.Lib.ExternalApiClient.Models.Responses;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Services.MusicServices.WebUrls;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// A streaming service's section: its library is read once the user has signed in with the sign-in form that the
/// service's client asks for (a form of credentials, the service's web page, its OAuth page in the browser), through
/// the client; a section whose client can write offers search and playlists, and keeps several accounts.
/// </summary>
public abstract class ServiceSectionViewModel : SectionViewModelBase
{
    /// <summary>
    /// The form class of the login-and-password form.
    /// </summary>
    public const string LoginAndPasswordForm = "LoginAndPasswordForm";

    protected ServiceSectionViewModel(string name, bool severalAccounts = false) : base(name)
    {
        ServiceInfo.RegistrationState = RegistrationState.Nonlogin;
        InitializationManager = severalAccounts ? new MultiAccountManagerViewModel(this) : new AccountManagerViewModel(this);
    }

    /// <summary>
    /// The key of the service's help page that its sign-in form opens (none: the site's help).
    /// </summary>
    protected virtual string HelpPageKey => null;

    protected T WithHelp<T>(T form) where T : LoginViewModelBase
    {
        form.ServiceHelp.HelpPageKey = HelpPageKey;
        return form;
    }

    /// <summary>
    /// The form of a login (an e-mail or user name) and a password.
    /// </summary>
    protected LoginViewModelBase LoginForm(string loginPlaceholder = null, string passwordPlaceholder = "Password") =>
        WithHelp(new CredsFormLoginViewModel(Name, AuthorizeAsync)
        {
            FormClass = LoginAndPasswordForm,
            LoginPlaceholder = loginPlaceholder ?? LocalizationProvider.Localization["Localization.EmailPlaceholder"]?.ToString(),
            PasswordPlaceholder = passwordPlaceholder
        });

    /// <summary>
    /// The service's own web page, whose session (cookies, tokens) the client goes on with.
    /// </summary>
    protected LoginViewModelBase WebPageLogin(string loginUrl, string redirectUrl = null) =>
        WithHelp(new WebSessionLoginViewModel(Name, loginUrl, redirectUrl, AuthorizeAsync));

    /// <summary>
    /// The service's OAuth page in the browser, the code coming back to 026's local server.
    /// </summary>
    protected LoginViewModelBase OAuthLogin(string authorizationUrl)
    {
        var form = WithHelp(new OAuthBrowserLoginViewModel(Name, authorizationUrl, AuthorizeAsync));
        form.Start();
        return form;
    }

    /// <summary>
    /// A tab of the library; it signs the client in first when a restore left it without a session.
    /// </summary>
    protected void AddTab(string title, MediaItemKind kind, Func<Task<IEnumerable<IxmeRenModelBase>>> loadItems,
        Func<IxmeRenWithTracksBase, Task<IEnumerable<IxmeRenTrack>>> loadTracks = null)
    {
        Tabs.Add(new MediaItemsTabViewModel(title, kind, async () =>
        {
            await EnsureSignedInAsync();
            return await loadItems();
        }, loadTracks == null ? null : async item =>
        {
            await EnsureSignedInAsync();
            return await loadTracks(item);
        }) { Service = ServiceInfo });
    }

    /// <summary>
    /// Adds a tab of tracks.
    /// </summary>
    protected void AddTracksTab(string title, Func<Task<IEnumerable<IxmeRenTrack>>> loadTracks) =>
        AddTab(title, MediaItemKind.Tracks, async () => (await loadTracks()).Cast<IxmeRenModelBase>());

    /// <summary>
    /// The signed-in account (after EnsureSignedInAsync, its client holds a session).
    /// </summary>
    protected AccountInfo Account => InitializationManager.CurrentAccount;

    protected static string Cred(AccountInfo accountInfo, string key) =>
        accountInfo?.Credentials.TryGetValue(key, out var value) == true ? value : null;

    protected static string Login(AccountInfo accountInfo) => Cred(accountInfo, AuthKeys.Login);

    protected static string Password(AccountInfo accountInfo) => Cred(accountInfo, AuthKeys.Password);

    /// <summary>
    /// The cookies of a web-page sign-in.
    /// </summary>
    protected static string Cookies(AccountInfo accountInfo) => Cred(accountInfo, WebSessionLoginViewModel.CookieKey);

    /// <summary>
    /// The cookies of a web-page sign-in ("name=value; ..."), set for the given host.
    /// </summary>
    protected static List<Cookie> ParseCookies(string cookies, string host) =>
        (cookies ?? string.Empty).Split(';').Select(x => x.Split('=', 2))
        .Where(x => x.Length == 2 && !string.IsNullOrWhiteSpace(x[0]))
        .Select(x => new Cookie(x[0].Trim(), x[1].Trim(), "/", host)).ToList();

    /// <summary>
    /// The code of an OAuth sign-in; the service's refusal throws.
    /// </summary>
    protected static string Code(AccountInfo accountInfo)
    {
        var error = Cred(accountInfo, OAuthBrowserLoginViewModel.ErrorKey);
        if (!string.IsNullOrEmpty(error))
        {
            throw new InvalidOperationException(error);
        }

        return Cred(accountInfo, AuthKeys.Code);
    }

    public const string AccessTokenKey = "AccessToken";
    public const string RefreshTokenKey = "RefreshToken";

    /// <summary>
    /// Opens an OAuth client's session: with the account's saved tokens, or, at the first sign-in, by exchanging the
    /// code that came back for the tokens, which the account keeps from then on.
    /// </summary>
    protected static async Task OpenTokenSessionAsync(AccountInfo accountInfo, Func<string, Task<bool>> exchangeCode,
        Func<AuthTokenResponse> tokens, Action<string, string> setTokens)
    {
        var accessToken = Cred(accountInfo, AccessTokenKey);
        if (!string.IsNullOrEmpty(accessToken))
        {
            setTokens(accessToken, Cred(accountInfo, RefreshTokenKey));
            return;
        }

        if (!await exchangeCode(Required(Code(accountInfo), "code")) || tokens()?.AccessToken == null)
        {
            throw new InvalidOperationException("The service gave no token for the code.");
        }

        accountInfo.Credentials.Remove(AuthKeys.Code);
        accountInfo.SaveCred(AccessTokenKey, tokens().AccessToken);
        accountInfo.SaveCred(RefreshTokenKey, tokens().RefreshToken);
    }

    /// <summary>
    /// The client renewed its tokens: the account keeps the new ones.
    /// </summary>
    protected void OnTokensRefreshed(object sender, TokenRefreshEventArgs e)
    {
        if (Account == null || e?.User?.Token == null)
        {
            return;
        }

        Account.SaveCred(AccessTokenKey, e.User.Token.AccessToken);
        Account.SaveCred(RefreshTokenKey, e.User.Token.RefreshToken);
        SaveAccountChanges();
    }

    /// <summary>
    /// The client of the signed-in account; none throws that the service needs a sign-in first.
    /// </summary>
    protected T SignedIn<T>(T client) where T : class =>
        client ?? throw new InvalidOperationException($"Sign in to {Name} first.");

    /// <summary>
    /// A credential that the sign-in can't go on without.
    /// </summary>
    protected static string Required(string value, string what) =>
        string.IsNullOrEmpty(value) ? throw new InvalidOperationException($"The sign-in gave no {what}.") : value;

    /// <summary>
    /// What a track is searched by: its title and artist.
    /// </summary>
    protected static string Query(IxmeRenTrack track) =>
        string.Join(" ", new[] { track.Title, track.Artist }.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));

    /// <summary>
    /// Searches with the client once it is signed in, the tracks found marked as this service's.
    /// </summary>
    protected async Task<IReadOnlyList<IxmeRenTrack>> SearchAsync(Func<string, Task<IEnumerable<IxmeRenTrack>>> search,
        IxmeRenTrack track, CancellationToken token)
    {
        await EnsureSignedInAsync();
        token.ThrowIfCancellationRequested();
        return (await search(Query(track)) ?? Enumerable.Empty<IxmeRenTrack>()).Where(x => x != null).ToList();
    }

    /// <summary>
    /// A playlist the service created, as the views list it.
    /// </summary>
    protected static IxmeRenPlayList CreatedPlaylist(string id, string title, string description = null) => new()
    {
        Id = id ?? string.Empty,
        Title = title ?? string.Empty,
        Description = description ?? string.Empty
    };

    protected static IxmeRenTrack Track(string title, string artist, string album = null, string duration = null,
        string image = null, string id = null, string url = null) => WebUrlConverters.Track(title, artist, album, duration, image, id, url);

    protected static IxmeRenPlayList Playlist(string id, string title, string image = null, string description = null,
        string url = null, string owner = null, IEnumerable<IxmeRenTrack> tracks = null) => new()
    {
        AllTracks = new ObservableCollection<IxmeRenTrack>(tracks ?? Enumerable.Empty<IxmeRenTrack>()),
        Id = id ?? string.Empty,
        Title = title?.Trim() ?? string.Empty,
        ImageUrl = image ?? string.Empty,
        Description = description ?? string.Empty,
        Url = url ?? string.Empty,
        Owner = owner ?? string.Empty
    };

    protected static IxmeRenAlbum Album(string id, string title, string artist, string image = null, string year = null,
        string url = null, IEnumerable<IxmeRenTrack> tracks = null) => new()
    {
        AllTracks = new ObservableCollection<IxmeRenTrack>(tracks ?? Enumerable.Empty<IxmeRenTrack>()),
        Id = id ?? string.Empty,
        Title = title?.Trim() ?? string.Empty,
        Artist = artist?.Trim() ?? string.Empty,
        ImageUrl = image ?? string.Empty,
        Year = year ?? string.Empty,
        Url = url ?? string.Empty
    };

    protected static IxmeRenArtist Artist(string name, string image = null, string id = null, string url = null) => new()
    {
        Title = name?.Trim() ?? string.Empty,
        ImageUrl = image ?? string.Empty,
        Id = id ?? string.Empty,
        Url = url ?? string.Empty
    };

    /// <summary>
    /// The logo of the service where the styles have one.
    /// </summary>
    protected void SetLogo(LogoStyleKey logo, LeftSideBarLogoKey sideBarLogo)
    {
        LogoKey = logo;
        SmallLogoKey = logo;
        LeftSideBarLogoKey = sideBarLogo;
    }

    /// <summary>
    /// Runs on the UI thread what a client's callback (on another thread) does to the section.
    /// </summary>
    protected static Task OnUiThreadAsync(Func<Task> action) =>
        Application.Current == null || Dispatcher.UIThread.CheckAccess() ? action() : Dispatcher.UIThread.InvokeAsync(action);

    protected static IEnumerable<IxmeRenModelBase> Items<T>(IEnumerable<T> items, Func<T, IxmeRenModelBase> convert) =>
        (items ?? Enumerable.Empty<T>()).Where(x => x != null).Select(convert);

    protected static IEnumerable<IxmeRenTrack> Tracks<T>(IEnumerable<T> items, Func<T, IxmeRenTrack> convert) =>
        (items ?? Enumerable.Empty<T>()).Where(x => x != null).Select(convert);
}
