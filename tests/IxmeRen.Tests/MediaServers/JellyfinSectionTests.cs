using System.Net;
using System.Reactive.Linq;
using System.Net.Sockets;
using IxmeRen.Lib.Emby.Core.Models;
using IxmeRen.MediaServer;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.Builders;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;
using IxmeRen.ViewModels.ViewModels.SectionViewModels.MediaServers;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using Xunit;

namespace IxmeRen.Tests.MediaServers;

/// <summary>
/// The Jellyfin section as the program builds it, signed in to the stand-in media server on 127.0.0.1 with what
/// its form keeps.
/// </summary>
public sealed class JellyfinSectionTests : IDisposable
{
    private const string Library = """
        {"Tracks": [
          {"Name": "Alpha", "Artists": ["Ann"], "Album": "First", "AlbumArtist": "Ann", "Seconds": 200},
          {"Name": "Beta", "Artists": ["Bob"], "Album": "Second", "AlbumArtist": "Bob", "Seconds": 180}],
         "Playlists": [{"Name": "Mix", "Tracks": ["Beta", "Alpha"]}]}
        """;

    private readonly MediaServerStandIn _server;
    private readonly string _address;
    private readonly EmbyJellyfinSectionViewModel _section =
        SectionsBuilder.Build().OfType<EmbyJellyfinSectionViewModel>().Single(x => x.Name == "Jellyfin");

    public JellyfinSectionTests()
    {
        _address = FreeAddress();
        _server = new MediaServerStandIn($"http://{_address}/", "ann", "secret", MediaLibrary.FromJson(Library));
    }

    public void Dispose() => _server.Dispose();

    private static string FreeAddress()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var address = $"127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
        probe.Stop();
        return address;
    }

    private Task<bool> SignIn(string password) => SignIn(_section, password);

    private Task<bool> SignIn(EmbyJellyfinSectionViewModel section, string password, string user = "ann", string address = null)
    {
        var account = new AccountInfo();
        account.SaveCreds(new AuthorizationData(user, password, address ?? _address));
        return section.AuthorizeAsync(account);
    }

    [Fact]
    public async Task Signed_in_it_shows_the_servers_playlists_with_their_tracks()
    {
        Assert.True(_section.RequiresSignIn);

        Assert.True(await SignIn("secret"));
        var tab = (MediaItemsTabViewModel)_section.Tabs[0];
        await _section.SelectTabAsync(tab);

        Assert.False(_section.RequiresSignIn);
        Assert.Equal("ann", _section.InitializationManager.Username);
        var playlist = Assert.IsType<IxmeRenPlayList>(Assert.Single(tab.MediaItems));
        Assert.Equal("Mix", playlist.Title);
        Assert.Equal(new[] { ("Beta", "Bob"), ("Alpha", "Ann") }, playlist.AllTracks.Select(x => (x.Title, x.Artist)));
    }

    [Fact]
    public async Task A_wrong_password_leaves_it_signed_out()
    {
        Assert.False(await SignIn("wrong"));

        Assert.True(_section.RequiresSignIn);
        Assert.Null(_section.InitializationManager.CurrentAccount);
    }

    [Fact]
    public async Task Signed_out_and_in_again_its_open_tab_is_read_again()
    {
        var folder = IxmeRenLogin.AppLocalFolder;
        var main = GlobalContainer.MainVm;
        IxmeRenLogin.AppLocalFolder = Directory.CreateTempSubdirectory("ixmeren-jellyfin").FullName;
        try
        {
            GlobalContainer.MainVm = await new MainViewModelBuilder().BuildMainViewModel();
            var section = GlobalContainer.MainVm.Sections.OfType<EmbyJellyfinSectionViewModel>().Single(x => x.Name == "Jellyfin");
            Assert.True(await SignIn(section, "secret"));
            await GlobalContainer.MainVm.OpenSectionAsync(section);
            var tab = (MediaItemsTabViewModel)section.SelectedTab;

            await section.LogoutCommand.Execute();
            Assert.False(tab.IsLoaded);
            Assert.True(await SignIn(section, "secret"));

            for (var i = 0; i < 300 && !tab.IsLoaded; i++)
                await Task.Delay(10);
            Assert.True(tab.IsLoaded);
            Assert.Equal("Mix", Assert.Single(tab.MediaItems).Title);
        }
        finally
        {
            GlobalContainer.MainVm = main;
            IxmeRenLogin.AppLocalFolder = folder;
        }
    }

    [Fact]
    public async Task A_second_accounts_sign_in_and_a_switch_back_read_the_open_tab_with_that_account()
    {
        var address = FreeAddress();
        using var other = new MediaServerStandIn($"http://{address}/", "bea", "pw", MediaLibrary.FromJson(
            """{"Tracks": [{"Name": "Gamma", "Artists": ["Cy"]}], "Playlists": [{"Name": "Evening", "Tracks": ["Gamma"]}]}"""));
        var tab = (MediaItemsTabViewModel)_section.Tabs[0];
        Assert.True(await SignIn("secret"));
        await _section.SelectTabAsync(tab);

        Assert.True(await SignIn(_section, "pw", "bea", address));
        await _section.SelectTabAsync(tab);
        Assert.Equal("Evening", Assert.Single(tab.MediaItems).Title);

        var accounts = (MultiAccountManagerViewModel)_section.InitializationManager;
        await accounts.SelectAccountCommand.Execute(accounts.Accounts.Single(x => x.AccountInfo.DisplayName == "ann"));
        for (var i = 0; i < 300 && (!tab.IsLoaded || tab.MediaItems.Single().Title != "Mix"); i++)
            await Task.Delay(10);
        Assert.Equal("Mix", Assert.Single(tab.MediaItems).Title);
    }
}
