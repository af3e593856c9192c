/*
 * Exercises two service sign-in paths without reaching the services' real servers: a
 * login-and-password form whose client call can't complete, and an OAuth browser form whose local
 * server receives a code and passes it on to the section's sign-in. Each test subclasses a section
 * view model to reach its protected login form factory, and the Dailymotion subclass also records
 * every code handed to SignInAsync before delegating to the base. The constructor swaps
 * IxmeRenLogin.AppLocalFolder to a fresh temp folder, and Dispose puts the earlier value back
 * before deleting that folder.
 */
using System.Net.Http;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Services.MusicServices.Helpers;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;
using IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;
using Xunit;

namespace IxmeRen.Tests.Services;

/// <summary>
/// The services' sign-ins against their clients, whose real addresses can't be reached here: the login form's, and
/// the OAuth code that comes back to 026's local server. The program's folder is a temp folder.
/// </summary>
public class ServiceSignInTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-services").FullName;
    /// <summary>
    /// Field initializers run before the constructor body, so this captures the folder in use
    /// before the constructor replaces it, letting Dispose restore it for later tests.
    /// </summary>
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;

    public ServiceSignInTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    public void Dispose()
    {
        IxmeRenLogin.AppLocalFolder = _appFolder;
        // The recursive delete removes whatever the sections wrote inside the folder during the
        // test.
        Directory.Delete(_folder, true);
    }

    private sealed class Letras : LetrasSectionViewModel
    {
        /// <summary>
        /// Exposes the protected CreateLoginForm so the test drives the same form the section
        /// itself would build.
        /// </summary>
        public LoginViewModelBase Form() => CreateLoginForm();
    }

    private sealed class Dailymotion : DailymotionSectionViewModel
    {
        /// <summary>
        /// Filled in call order, one entry per SignInAsync call.
        /// </summary>
        public List<string> Codes { get; } = new();

        public LoginViewModelBase Form() => CreateLoginForm();

        // Notes the code that the sign-in hands to the client's token call.
        protected override Task<string> SignInAsync(AccountInfo accountInfo)
        {
            Codes.Add(Code(accountInfo));
            // Delegating keeps the real token exchange, whose failure is the state the OAuth test
            // waits for.
            return base.SignInAsync(accountInfo);
        }
    }

    [Fact]
    public async Task ALoginFormSignInThatTheClientCantMakeLeavesTheServiceSignedOutAndSavesNothing()
    {
        var letras = new Letras();
        var form = Assert.IsType<CredsFormLoginViewModel>(letras.Form());
        var account = new AccountInfo();
        // These credentials are passed to the client, which can't complete the sign-in here, so
        // the authorization below is expected to fail.
        account.SaveCreds(new LoginAndPasswordModel("someone@example.com", "made-up"));

        await form.AuthorizeAsync(account);

        Assert.Equal(ServiceSectionViewModel.LoginAndPasswordForm, form.FormClass);
        Assert.False(letras.IsLogged);
        Assert.True(letras.RequiresSignIn);
        Assert.Equal(ServiceAuthorizingState.Failed, letras.ServiceInfo.ServiceAuthorizingState);
        Assert.Null(letras.InitializationManager.CurrentAccount);
        // No services file after the attempt shows that a failed sign-in saves no account.
        Assert.False(File.Exists(Paths.MusicServicesData));
    }

    [Fact]
    public async Task AnOAuthCodeSentToTheLocalServerGoesToTheClientsTokenCall()
    {
        var dailymotion = new Dailymotion();
        var form = Assert.IsType<OAuthBrowserLoginViewModel>(dailymotion.Form());
        try
        {
            Assert.StartsWith("https://api.dailymotion.com/oauth/authorize?", form.LoginUrl);
            // The state placed in the authorize URL is the same one the local server is given in
            // the callback below.
            Assert.EndsWith("&state=" + Uri.EscapeDataString(form.State), form.LoginUrl);

            using var client = new HttpClient();
            // Mimics the browser's redirect back to the form's ServerUrl after consent, carrying
            // the form's state and a code.
            var page = await client.GetStringAsync($"{form.ServerUrl}?state={Uri.EscapeDataString(form.State)}&code=made-up-code");
            Assert.Contains("Received verification code", page);

            // The token call can't reach Dailymotion here: the sign-in fails and the section stays signed out.
            var deadline = DateTime.UtcNow.AddSeconds(30);
            // The token call runs after the page has answered, so the test polls every 50 ms for
            // up to 30 seconds instead of asserting at once; if Failed never appears, the assert
            // that follows reports it.
            while (dailymotion.ServiceInfo.ServiceAuthorizingState != ServiceAuthorizingState.Failed && DateTime.UtcNow < deadline)
            {
                await Task.Delay(50);
            }

            Assert.Equal(ServiceAuthorizingState.Failed, dailymotion.ServiceInfo.ServiceAuthorizingState);
            // A single SignInAsync call, carrying the code exactly as it was sent in the query.
            Assert.Equal(new[] { "made-up-code" }, dailymotion.Codes);
            Assert.False(dailymotion.IsLogged);
        }
        finally
        {
            // Run in finally so the form's page is closed even when an assertion throws.
            await form.OnClosePageAsync();
        }
    }
}
