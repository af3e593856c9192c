using System.Reactive.Linq;
using Avalonia.Headless.XUnit;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.Settings.EventArgs;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Providers;
using IxmeRen.ViewModels.ViewModels.Builders;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.ViewModels.ViewModels.SectionViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using Xunit;

// Runs with the view tests (after the others), as the sections' message boxes use the headless platform.
namespace IxmeRen.Tests.Views.Sections;

/// <summary>
/// The sections as MainViewModelBuilder joins them: the start page's groups, opening a section, the side bar's search,
/// and a file section's import, kept across a restart (the imported lists read again as App reads them at start).
/// The program's folder is a temp folder.
/// </summary>
public class SectionsTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-sections").FullName;
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;

    public SectionsTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    public void Dispose()
    {
        IxmeRenLogin.AppLocalFolder = _appFolder;
        Directory.Delete(_folder, true);
    }

    private static async Task<MainViewModel> StartAsync()
    {
        await new ImportedFilesProvider().GetResourcesAsync(Paths.CsvPlaylists);
        await new ImportedFilesProvider().GetResourcesAsync(Paths.CsvTracks);
        return await new MainViewModelBuilder().BuildMainViewModel();
    }

    private static FileSectionViewModel Csv(MainViewModel main) =>
        main.Sections.OfType<FileSectionViewModel>().Single(x => x.Name == "CSV");

    private string CsvFile(string name, params string[] lines)
    {
        var path = Path.Combine(_folder, name);
        File.WriteAllLines(path, lines);
        return path;
    }

    [AvaloniaFact]
    public async Task TheStartPageGroupsTheSectionsAndOpeningOneShowsItsFirstTab()
    {
        var main = await StartAsync();
        var csv = Csv(main);

        await main.OpenSectionAsync(csv);
        await main.OpenSectionAsync(main.Sections.Single(x => x.Name == "M3U"));
        main.SearchText = "cs";

        Assert.Contains(main.StartVM.ServicesGroups, g => g.Title == "Files" && g.Services.Contains(csv));
        Assert.Same(csv.Tabs[0], csv.SelectedTab);
        Assert.True(csv.SelectedTab.IsLoaded);
        Assert.Equal(new[] { csv }, main.SidebarItems);
        await csv.SelectedTab.ReloadCommand.Execute(); // F5: the tab is read again and shown
        Assert.True(csv.SelectedTab.IsLoaded);
    }

    [AvaloniaFact]
    public async Task AnImportedFileShowsItsTracksAndIsThereAfterARestart()
    {
        var path = CsvFile("road.csv", "Title,Artist,Album", "One,Alpha,X", "Two,Beta,Y");
        var main = await StartAsync();
        var csv = Csv(main);
        await main.OpenSectionAsync(csv);

        Assert.True(await csv.ImportFileAsync(path));
        var restarted = Csv(await StartAsync());
        await restarted.SelectTabAsync(restarted.Tabs[0]);

        var playlist = Assert.Single(((MediaItemsTabViewModel)restarted.SelectedTab).MediaItems.OfType<IxmeRenPlayList>());
        Assert.Equal("road", playlist.Title);
        Assert.Equal(new[] { "One", "Two" }, playlist.AllTracks.Select(x => x.Title));
    }

    [AvaloniaFact]
    public async Task AFileRenamedInTheSettingsShowsItsNewNameInItsSection()
    {
        var path = CsvFile("road.csv", "Title,Artist,Album", "One,Alpha,X");
        var main = await StartAsync();
        var csv = Csv(main);
        await csv.ImportFileAsync(path);
        var playlists = csv.ImportedResourceCategories.First();
        var file = Assert.Single(playlists.ImportedResources);

        file.EditViewModel.Text = "Summer";
        await main.SettingsVM.EditImportedFileCommand.Execute(
            new ConfigureImportedResourceArgs<ImportedFile>(main.SettingsVM.ImportedFiles.Single(x => x == csv), playlists, file));
        var restarted = Csv(await StartAsync());
        await restarted.SelectTabAsync(restarted.Tabs[0]);

        Assert.Equal("Summer", ((MediaItemsTabViewModel)csv.SelectedTab).MediaItems.Single().Title);
        Assert.Equal("Summer", ((MediaItemsTabViewModel)restarted.SelectedTab).MediaItems.Single().Title);
    }

    [AvaloniaFact]
    public async Task ABrokenFileAddsNothing()
    {
        var path = CsvFile("broken.csv", "this is, not", "\"a csv");
        var main = await StartAsync();
        var csv = Csv(main);

        Assert.False(await csv.ImportFileAsync(path));
        await csv.SelectTabAsync(csv.Tabs[0]);

        Assert.Empty(((MediaItemsTabViewModel)csv.SelectedTab).MediaItems);
        Assert.All(csv.ImportedResourceCategories, x => Assert.Empty(x.ImportedResources));
    }
}
