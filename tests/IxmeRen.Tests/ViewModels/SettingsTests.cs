/*
 * Exercises SettingsViewModel over a temp program folder. It covers saving and then reading the
 * settings back at a new start, loading an exported file, and how the chosen transfer preset
 * changes the retries and which matches the tester keeps. The tabs are static members of
 * SettingsViewModel and shared by every instance, so each test ends by resetting everything to
 * default.
 */
using System.Reactive.Linq;
using IxmeRen.Abstractions;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.Settings.TransferPresets;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Settings.WebHooksSettings;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.Services.Settings.Models;
using Xunit;

namespace IxmeRen.Tests.ViewModels;

/// <summary>
/// The settings page's jobs on the settings view model, the program's folder a temp folder.
/// </summary>
public class SettingsTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-settings").FullName;
    /// <summary>
    /// This is captured before the constructor body replaces it and is restored in Dispose.
    /// </summary>
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;

    public SettingsTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    public void Dispose()
    {
        IxmeRenLogin.AppLocalFolder = _appFolder;
        Directory.Delete(_folder, true);
    }

    /// <summary>
    /// Single throws unless the tab holds exactly one option of that type.
    /// </summary>
    private static IxmeRenSettingsOption Option(SettingsTab tab, SettingsOptionType type) => tab.AllOptions.Single(x => x.Type == type);

    [Fact]
    public async Task SavedSettingsAreReadAtTheNextStartAndDefaultRestoresThem()
    {
        var settings = new SettingsViewModel();
        Option(SettingsViewModel.TransferSettingsTab, SettingsOptionType.ReviewFoundSongs).Checked = false;
        settings.SelectedTransferPreset = settings.AvailableTransferPresets.OfType<ExactTransferPreset>().Single();
        SettingsViewModel.TxtSettingsTab.FirstTxtFormatItem = "Title";
        SettingsViewModel.ViewSettingsTab.SelectedInitialPage = InitialPageKey.AutoSyncs;
        SettingsViewModel.WebHooksSettingsTab.Settings.Endpoints.Add(new WebHookEndpoint("http://127.0.0.1:9/hook"));
        await settings.SaveSettingsCommand.Execute();

        // The reset brings the static tabs back to their defaults in memory. The values saved just
        // above stay readable, as the new instance below shows.
        await settings.SetAllSettingsToDefault.Execute();
        Assert.True(Option(SettingsViewModel.TransferSettingsTab, SettingsOptionType.ReviewFoundSongs).Checked);
        Assert.IsType<BroadMatchTransferPreset>(settings.SelectedTransferPreset);
        Assert.Equal("Artist", SettingsViewModel.TxtSettingsTab.FirstTxtFormatItem);
        Assert.Empty(SettingsViewModel.WebHooksSettingsTab.Settings.Endpoints);

        // A new instance reads the saved file into the shared static tabs, which is why the
        // asserts that follow read static members.
        var restarted = new SettingsViewModel();
        Assert.False(await restarted.IsSettingOptionRequiredAsync(SettingsOptionType.ReviewFoundSongs));
        Assert.IsType<ExactTransferPreset>(restarted.SelectedTransferPreset);
        Assert.Equal("Title", SettingsViewModel.TxtSettingsTab.FirstTxtFormatItem);
        Assert.Equal(InitialPageKey.AutoSyncs, SettingsViewModel.ViewSettingsTab.SelectedInitialPage);
        Assert.Equal("http://127.0.0.1:9/hook", Assert.Single(SettingsViewModel.WebHooksSettingsTab.Settings.Endpoints).Url);
        await restarted.SetAllSettingsToDefault.Execute();
    }

    [Fact]
    public async Task ASettingsFileLoadedFromDiskChangesTheTabs()
    {
        var settings = new SettingsViewModel();
        var file = Path.Combine(_folder, "exported.json");
        var saved = new SavedSettings { AppleMusicStorefront = "de", SpotifyTransferAccuracy = 42 };
        DataReadWriter.Save(file, saved);
        // This also turns the cache option off, through a SettingsStorage over the same file,
        // before the file is loaded.
        await new SettingsStorage(file).SetSettingOptionValueAsync(SettingsOptionType.EnableCache, false);

        await settings.LoadSettingsFromFileAsync(file);

        Assert.Equal("de", SettingsViewModel.AppleMusicSettingsTab.SelectedStorefront);
        // TransferAccuracy is unsigned, hence 42u.
        Assert.Equal(42u, SettingsViewModel.SpotifySettingsTab.TransferAccuracy);
        Assert.False(settings.IsSettingOptionRequired(SettingsOptionType.EnableCache));
        await settings.SetAllSettingsToDefault.Execute();
    }

    /// <summary>
    /// A preset stands for the automatic retries (only a broad one retries) and for how near a found track must be:
    /// the tester sorts a misspelt title with the preset chosen.
    /// </summary>
    [Fact]
    public async Task APresetChosenChangesTheRetriesAndTheMatchesItKeeps()
    {
        var settings = new SettingsViewModel();
        var broad = settings.AvailableTransferPresets.OfType<BroadMatchTransferPreset>().Single();
        // The first tester run below expects the broad preset already selected, as the default.
        // Its accuracy is lowered to 60 first.
        broad.TransferAccuracy = 60;
        // Reads the tester's rows for its first item and tells whether the row of the misspelt
        // title has its seventh column green.
        bool KeepsTheMisspeltTitle() => settings.MusicClient.LastfmPrefix.ComparingTestTrackItems[0].ComparingTestTrackItems
            .Single(x => x.Path.RowPath_First == "Bohemian Rapsody").RowColor_Seventh == Avalonia.Media.Brushes.Green;

        await settings.OpenSettingsTesterPage.Execute();
        Assert.True(settings.IsSettingOptionRequired(SettingsOptionType.AutoRetry));
        Assert.True(KeepsTheMisspeltTitle());

        // With the exact preset, automatic retry is neither possible nor required and the misspelt
        // title is no longer kept. The selected result is the correctly spelt title.
        settings.SelectedTransferPreset = settings.AvailableTransferPresets.OfType<ExactTransferPreset>().Single();
        await settings.OpenSettingsTesterPage.Execute();
        Assert.False(settings.IsAutoRetryPossible);
        Assert.False(settings.IsSettingOptionRequired(SettingsOptionType.AutoRetry));
        Assert.False(KeepsTheMisspeltTitle());
        Assert.Equal("Bohemian Rhapsody", settings.MusicClient.SelectedResult.UserName);
        await settings.SetAllSettingsToDefault.Execute();
    }
}
