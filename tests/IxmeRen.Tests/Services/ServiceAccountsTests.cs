using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Components.Settings.Server;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;
using IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;
using System.Reactive.Linq;
using Xunit;

namespace IxmeRen.Tests.Services;

/// <summary>
/// A service's accounts kept in the program's folder: saved at the sign-in, restored at the next start (the client
/// signs in with the saved account when the section first needs it), forgotten at the sign-out, and carried by the
/// credentials' export and import.
/// </summary>
public class ServiceAccountsTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-accounts").FullName;
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;

    public ServiceAccountsTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    public void Dispose()
    {
        IxmeRenLogin.AppLocalFolder = _appFolder;
        Directory.Delete(_folder, true);
    }

    /// <summary>
    /// A service whose client signs in with a token; it notes the sessions it opened.
    /// </summary>
    private sealed class TokenService : ServiceSectionViewModel
    {
        public TokenService(bool severalAccounts = true) : base("Token service", severalAccounts)
        {
            AddTracksTab("Tracks", () => Task.FromResult(Enumerable.Empty<IxmeRenTrack>()));
        }

        public List<string> Sessions { get; } = new();

        protected override Task<string> SignInAsync(AccountInfo accountInfo)
        {
            Sessions.Add(Cred(accountInfo, "Token"));
            return Task.FromResult(accountInfo.DisplayName);
        }
    }

    private static AccountInfo Account(string name, string token)
    {
        var account = new AccountInfo { DisplayName = name };
        account.SaveCred("Token", token);
        return account;
    }

    [Fact]
    public async Task SignedInAccountsAreRestoredAtTheNextStartAndTheSignedOutOneIsForgotten()
    {
        var service = new TokenService();
        await service.AuthorizeAsync(Account("first", "t1"));
        await service.AuthorizeAsync(Account("second", "t2"));

        var restarted = new TokenService();
        var restored = SectionViewModelBase.RestoreAccounts(new SectionViewModelBase[] { restarted });

        Assert.Equal(new[] { restarted }, restored);
        Assert.True(restarted.IsLogged);
        // The account in use when the program closed is the current one again.
        Assert.Equal("second", restarted.InitializationManager.Username);
        var manager = Assert.IsType<MultiAccountManagerViewModel>(restarted.InitializationManager);
        Assert.Equal(new[] { "second", "first" }, manager.Accounts.Select(x => x.AccountInfo.DisplayName));
        Assert.Empty(restarted.Sessions);

        // The client signs in with the saved account when a tab is first read, once.
        await restarted.SelectTabAsync(restarted.Tabs[0]);
        await restarted.ReloadTabsAsync();
        Assert.Equal(new[] { "t2" }, restarted.Sessions);

        await restarted.LogoutCommand.Execute();
        Assert.False(restarted.IsLogged);

        var again = new TokenService();
        SectionViewModelBase.RestoreAccounts(new SectionViewModelBase[] { again });
        Assert.Equal("first", again.InitializationManager.Username);
        Assert.Single(((MultiAccountManagerViewModel)again.InitializationManager).Accounts);
    }

    [Fact]
    public async Task TheSignedOutAccountOfAServiceWithOneAccountIsNotRestored()
    {
        var service = new TokenService(severalAccounts: false);
        await service.AuthorizeAsync(Account("only", "t1"));
        await service.LogoutCommand.Execute();

        Assert.Empty(SectionViewModelBase.RestoreAccounts(new SectionViewModelBase[] { new TokenService(false) }));
    }

    [Fact]
    public async Task ExportedSignInsAreSignedInAgainByTheImport()
    {
        var service = new TokenService();
        await service.AuthorizeAsync(Account("user", "t1"));
        var logged = new LoggedServicesViewModel();
        logged.Refresh(new[] { service });
        var text = logged.ExportText();
        File.Delete(Paths.MusicServicesData);

        var elsewhere = new TokenService();
        var imported = new LoggedServicesViewModel();

        Assert.Equal(0, imported.Import("not an export", new[] { elsewhere }));
        Assert.Equal(1, imported.Import(text, new[] { elsewhere }));
        Assert.True(elsewhere.IsLogged);
        Assert.Equal("user", elsewhere.InitializationManager.Username);
        Assert.Equal(new SectionViewModelBase[] { elsewhere }, imported.LoggedServices);
        Assert.True(File.Exists(Paths.MusicServicesData));
    }
}
