/*
 * Tests importing a page by its address into the Genie and Web URL sections, with
 * IxmeRenLogin.AppLocalFolder pointed at a fresh temp folder for each test and set back in
 * Dispose. StartAsync loads both imported-address lists and then builds the sections, so a second
 * call sees what an earlier import saved, as a restart would. Each import test uses a LocalPage
 * whose Url is the address imported, and checks the returned flag, the saved list and, on failure,
 * the message box text that LastMessage reads through reflection. The last test checks that
 * MoviesInputControl passes the entered text, trimmed, to its view model's callback.
 */
using System.Reflection;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using IxmeRen.MessageBoxManager.ViewModels;
using IxmeRen.MessageBoxManager.Views;
using IxmeRen.Tests.Clients;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Providers;
using IxmeRen.ViewModels.ViewModels.Builders;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.ViewModels.ViewModels.SectionViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using IxmeRen.Views.Controls;
using Xunit;

// Runs with the view tests (after the others), as it uses the headless platform (the message boxes).
namespace IxmeRen.Tests.Views.WebUrls;

/// <summary>
/// Pages imported by their address into the web sections as SectionsBuilder makes them, in a temp program folder;
/// a next start is a second build of the sections after the lists are loaded as App loads them.
/// </summary>
public class WebUrlSectionsTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-weburls").FullName;
    /// <summary>
    /// Field initializers run before the constructor body changes the setting, so this holds the
    /// folder in use before the test.
    /// </summary>
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;

    public WebUrlSectionsTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    public void Dispose()
    {
        IxmeRenLogin.AppLocalFolder = _appFolder;
        // Recursive, so the lists the imports saved go too.
        Directory.Delete(_folder, true);
    }

    private static async Task<WebUrlSectionViewModel> StartAsync(string section)
    {
        // Both lists are loaded first, so the sections Build makes reflect what earlier imports
        // saved in the folder.
        await new ImportedWebUrlsProvider().GetResourcesAsync(Paths.GeniePlaylists);
        await new ImportedWebUrlsProvider().GetResourcesAsync(Paths.WebUrlPlaylists);
        // Single throws if no section, or more than one, has this name.
        return SectionsBuilder.Build().OfType<WebUrlSectionViewModel>().Single(x => x.Name == section);
    }

    private static string LastMessage()
    {
        // Runs the queued UI work, so a message box the import opened exists before it is looked
        // up.
        Dispatcher.UIThread.RunJobs();
        // The message windows are found as targets of the private static WindowCloseAction
        // delegate; the last MsBoxHyperlinkWindow among them is taken as the latest message, and
        // the Alias of its single hyperlink item as its text.
        var close = (Action)typeof(MsBoxHyperlinkViewModel).GetField(nameof(MsBoxHyperlinkViewModel.WindowCloseAction),
            BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null)!;
        var window = close.GetInvocationList().Select(x => x.Target).OfType<MsBoxHyperlinkWindow>().Last();
        return ((MsBoxHyperlinkViewModel)window.DataContext!).HyperlinkContentProvider.Single().Alias;
    }

    [AvaloniaFact]
    public async Task APageImportedIntoItsSiteIsListedAgainAtTheNextStart()
    {
        using var page = new LocalPage("""
            <html><body><h2 class="info__title">Night Drive</h2><table><tbody>
            <tr class="list"><td><a class="cover"><img src="//img/1.jpg"></a></td><td><a class="title ellipsis">First</a><a class="artist ellipsis">Alice</a></td></tr>
            </tbody></table></body></html>
            """);
        // The import must succeed and save the address, here the page's Url with "playlist/1"
        // appended.
        Assert.True(await (await StartAsync("Genie")).ImportUrlAsync(page.Url + "playlist/1"));

        // A second start, which only finds the playlist if the first import saved it.
        var genie = await StartAsync("Genie");
        var tab = (MediaItemsTabViewModel)genie.Tabs.Single();
        // Selecting the tab fills MediaItems, which are read next.
        await genie.SelectTabAsync(tab);

        var playlist = Assert.IsType<IxmeRenPlayList>(Assert.Single(tab.MediaItems));
        // The values come from the page: the title from the h2, the artist and track title from
        // the one list row.
        Assert.Equal(("Night Drive", "Alice", "First"), (playlist.Title, playlist.AllTracks.Single().Artist, playlist.AllTracks.Single().Title));
    }

    [AvaloniaFact]
    public async Task APageThatTheParserCantReadShowsItsErrorAndIsNotKept()
    {
        using var page = new LocalPage("<html><body><p>Nothing here</p></body></html>");

        // The page has no parts the Genie parser reads, so the import reports failure.
        Assert.False(await (await StartAsync("Genie")).ImportUrlAsync(page.Url));

        Assert.Equal("This address is not a Genie page", LastMessage());
        // Reloading the saved list shows that nothing was written for the refused page.
        Assert.Empty(await new ImportedWebUrlsProvider().GetResourcesAsync(Paths.GeniePlaylists));
    }

    [AvaloniaFact]
    public async Task TheWebUrlSectionRefusesAnAddressOfNoKnownSite()
    {
        using var page = new LocalPage("<html><body><p>A page</p></body></html>");

        // A local address belongs to no site the Web URL section knows, so it is refused before
        // any parsing.
        Assert.False(await (await StartAsync("Web URL")).ImportUrlAsync(page.Url));

        Assert.Equal("No site that the program reads is at this address", LastMessage());
        Assert.Empty(await new ImportedWebUrlsProvider().GetResourcesAsync(Paths.WebUrlPlaylists));
    }

    [AvaloniaFact]
    public void MoviesInputPage_SubmitsTheEnteredText()
    {
        // Stays null unless the view model calls back with the text.
        string submitted = null;
        var control = new MoviesInputControl { DataContext = new MoviesInputViewModel(text => { submitted = text; return Task.CompletedTask; }) };
        var window = new Window { Content = control };
        window.Show();

        // Spaces around the text show that it is trimmed before it is submitted.
        control.GetVisualDescendants().OfType<TextBox>().Single().Text = " The Long Road ";
        var button = control.GetVisualDescendants().OfType<Button>().Single();
        // Runs the command the way a click would, with the button's own CommandParameter.
        button.Command!.Execute(button.CommandParameter);

        Assert.Equal("The Long Road", submitted);
        window.Close();
    }
}
