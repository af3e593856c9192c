/*
 * Drives the real main window in Avalonia's headless mode. OpenMainAsync repeats the start's order
 * of setup, then each test clicks controls at their middles and checks the navigation or the items
 * handed to the transfer. Render has to follow each change: running the dispatcher's jobs and
 * capturing a frame lays the window out and gives controls the bounds that Click measures. Dispose
 * closes the window and restores the shared Navigation resource and program folder that the setup
 * replaced.
 */
using System.Collections.Concurrent;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Avalonia.VisualTree;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Providers;
using IxmeRen.ViewModels.ViewModels.Builders;
using IxmeRen.ViewModels.ViewModels.SectionViewModels;
using IxmeRen.Views.Controls;
using DropDownButton = IxmeRen.Views.Controls.DropDownButton.DropDownButton;
using IxmeRen.Views.Controls.DropDownButton.Controls;
using IxmeRen.Views.Controls.DropDownButton.Controls.MenuControls;
using IxmeRen.Views.Helpers;
using IxmeRen.Views.Views;
using Xunit;

namespace IxmeRen.Tests.Views;

/// <summary>
/// The main view as the start joins it (the main window, both navigation levels, the main view model the builder
/// makes), used with the pointer: the top bar's menus and the ticks of a tab's items. The program's folder is a temp
/// folder.
/// </summary>
public sealed class MainViewTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-mainview").FullName;
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;
    /// <summary>
    /// This is kept so that Dispose can restore the application-wide resource after OpenMainAsync
    /// overwrites it.
    /// </summary>
    private readonly object _navigation = Application.Current!.Resources["Navigation"];
    private readonly MainWindow _window = new() { Width = 1180, Height = 768 };

    public MainViewTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    public void Dispose()
    {
        _window.Close();
        Application.Current!.Resources["Navigation"] = _navigation;
        IxmeRenLogin.AppLocalFolder = _appFolder;
        Directory.Delete(_folder, true);
    }

    private async Task OpenMainAsync()
    {
        AsyncImage.ImageCache ??= new ConcurrentDictionary<string, WeakReference<string>>();
        _window.Show();
        GlobalContainer.Initialize();
        // Top-level navigation starts before the main view model is built and finishes after it,
        // as at the start.
        var top = NavigationBuilder.StartInitializeTopLevelNavigation(_window);
        GlobalContainer.MainVm = await new MainViewModelBuilder().BuildMainViewModel();
        NavigationBuilder.FinishInitializeTopLevelNavigation(top, _window);
        var resources = Application.Current!.Resources;
        resources["AuthenticationVm"] = GlobalContainer.AuthenticationVm;
        resources["Localization"] = LocalizationProvider.Localization;
        resources["MainVm"] = GlobalContainer.MainVm;
        // These resources are set before the window's DataContext and the first navigation.
        resources["Navigation"] = GlobalContainer.NavigationContainer;
        _window.DataContext = GlobalContainer.MainVm;
        GlobalContainer.NavigationContainer.Navigate("Main");
        Render();
    }

    private void Render()
    {
        Dispatcher.UIThread.RunJobs();
        _window.CaptureRenderedFrame();
    }

    /// <summary>A pointer click at the middle of a control of the main window.</summary>
    private void Click(Control control)
    {
        // The centre, in the control's own coordinates, is mapped into the window's coordinates.
        // Value throws if the control is not in the window's visual tree, since TranslatePoint
        // then gives null.
        var middle = control.TranslatePoint(new Point(control.Bounds.Width / 2, control.Bounds.Height / 2), _window)!.Value;
        _window.MouseDown(middle, MouseButton.Left);
        _window.MouseUp(middle, MouseButton.Left);
        Render();
    }

    [AvaloniaFact]
    public async Task TheUserMenuOpensOnAClickAndItsSettingsItemOpensTheSettings()
    {
        await OpenMainAsync();
        var menu = _window.GetVisualDescendants().OfType<UserMenuDropDownButton>().Single();

        // The drop-down opens through the menu's one button with the MainTopBar class.
        Click(menu.GetVisualDescendants().OfType<Button>().Single(x => x.Classes.Contains("MainTopBar")));

        var dropDown = menu.GetVisualDescendants().OfType<DropDownButton>().Single();
        Assert.True(dropDown.IsDropDownOpen);
        // The popup's content sits under its own host, not under the main window, so the menu
        // items are searched from there.
        var popup = (Visual)dropDown.GetLogicalChildren().OfType<Popup>().Single().Host!;
        var settings = popup.GetVisualDescendants().OfType<MenuButton>().Single(x => x.Text == "Settings");
        // The Settings item's command is run with its parameter rather than clicked.
        settings.Command!.Execute(settings.CommandParameter);
        Render();
        Assert.Equal("Settings", GlobalContainer.NavigationContainer.MainPage.CurrentKey);
    }

    [AvaloniaFact]
    public async Task TickingTwoOfAListsThreeItemsHandsJustThoseToTheTransfer()
    {
        await new ImportedFilesProvider().GetResourcesAsync(Paths.CsvPlaylists);
        await OpenMainAsync();
        var csv = GlobalContainer.MainVm.Sections.OfType<FileSectionViewModel>().Single(x => x.Name == "CSV");
        foreach (var name in new[] { "one", "two", "three" })
        {
            var path = Path.Combine(_folder, name + ".csv");
            // Each file holds a header row and one track and is named after its word, so the
            // titles handed to the transfer show which items were ticked.
            File.WriteAllLines(path, new[] { "Title,Artist,Album", $"{name} song,{name} band,{name} album" });
            Assert.True(await csv.ImportFileAsync(path));
        }

        await GlobalContainer.MainVm.OpenSectionAsync(csv);
        Render();
        var ticks = _window.GetVisualDescendants().OfType<CheckBox>().Where(x => x.Classes.Contains("ContentTabCheckBox")).ToList();
        Assert.Equal(3, ticks.Count);
        // Ticking the first and third of the three items leaves the second out of
        // GetTransferItemsAsync.
        Click(ticks[0]);
        Click(ticks[2]);

        Assert.Equal(new[] { "one", "three" }, (await csv.GetTransferItemsAsync()).Select(x => x.Title));
    }
}
