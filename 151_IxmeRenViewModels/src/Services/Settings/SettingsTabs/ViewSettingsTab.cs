/*
 * Holds the view tab's settings: on/off display options, the page shown at start and the colour
 * theme. The theme is not stored on the tab; it reads and writes SettingsViewModel's static
 * SelectedTheme, so picking one here applies and saves it at once, unlike the other values, which
 * wait until the settings are saved.
 */
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Services.Settings.Models;
using ReactiveUI;
using System.Collections.Generic;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// How the program looks: what the pages display, the page it opens on and its theme (applied and kept when
/// picked, as SettingsViewModel.SelectedTheme does).
/// </summary>
public class ViewSettingsTab : SettingsTab
{
    /// <summary>
    /// Starts at the enum's zero value; SettingsViewModel's ApplyAsync sets the saved page.
    /// </summary>
    private InitialPageKey _selectedInitialPage;

    public ViewSettingsTab()
    {
        AddOptions(SettingsOptionType.DisplayContentAsItLoads, SettingsOptionType.DisplayPlaylistHeader,
            SettingsOptionType.DisplayPlaylistCovers, SettingsOptionType.DisplayPlaylistStatus,
            SettingsOptionType.DoNotDisplayPlaylistDefaultDescription, SettingsOptionType.DisplayAlbumImages,
            SettingsOptionType.DisplayArtistImages, SettingsOptionType.DisplayTrackImages,
            SettingsOptionType.DisplaySongsGenre, SettingsOptionType.DisplaySongsYear,
            SettingsOptionType.DisplaySongsComposer, SettingsOptionType.DisplaySongsPlays,
            SettingsOptionType.LoadAdditionalTracksInfo, SettingsOptionType.LoadAdditionalArtistsInfo,
            SettingsOptionType.GroupAlbumsByArtists, SettingsOptionType.ShowChangesListAfterUpdate,
            SettingsOptionType.TurnOnRecentTransfersLoading);
    }

    public IReadOnlyList<InitialPageKey> SelectableInitialPages { get; } = System.Enum.GetValues<InitialPageKey>();

    public InitialPageKey SelectedInitialPage
    {
        get => _selectedInitialPage;
        set => this.RaiseAndSetIfChanged(ref _selectedInitialPage, value);
    }

    public IReadOnlyList<Theme> Themes => SettingsViewModel.SupportedThemes;

    public Theme SelectedTheme
    {
        get => SettingsViewModel.SelectedTheme;
        set
        {
            SettingsViewModel.SelectedTheme = value;
            // This is raised after every set, even when the static setter ignored a null or
            // unchanged theme, so the picker rereads the current one.
            this.RaisePropertyChanged();
        }
    }
}
