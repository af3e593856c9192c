using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Enum;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Settings;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// The other settings: the program's general ones, the auto-syncs' and the services' without a tab of their own;
/// and the program's language (kept in Paths.LanguageSettings).
/// </summary>
public class OtherSettingsTab : SettingsTab
{
    private LanguageEnum _selectedLanguage = LocalizationProvider.SelectedLanguage;

    public OtherSettingsTab()
    {
        AddOptions(SettingsOptionType.SaveCreds, SettingsOptionType.WeakHardwareOrLowInternet,
            SettingsOptionType.SaveRecentTransfersOnlyForLast24Hours, SettingsOptionType.EmptyPlaylistsWithDescription,
            SettingsOptionType.EmptyPlaylistsWithCover, SettingsOptionType.StartupAutoSyncs,
            SettingsOptionType.RunSyncsInParallel, SettingsOptionType.AmazonFollowArtists,
            SettingsOptionType.AmazonAuthenticatedSearch, SettingsOptionType.AmazonAdditionalSearch,
            SettingsOptionType.SearchUploadsYoutubeMusic, SettingsOptionType.TransferOnlyVideos,
            SettingsOptionType.DisplayOnlyLikedTracksFromStationsPandora, SettingsOptionType.TransferToScrobbles,
            SettingsOptionType.LoadTidalDailyDiscoveryPlaylist, SettingsOptionType.LoadQobuzMyWeeklyPlaylist);
    }

    /// <summary>
    /// The languages the program has texts for; the first is the default.
    /// </summary>
    public static IReadOnlyList<LanguageEnum> Languages { get; } = System.Enum.GetValues<LanguageEnum>();

    public IReadOnlyList<LanguageEnum> LanguageList => Languages;

    public LanguageEnum SelectedLanguage
    {
        get => _selectedLanguage;
        set => this.RaiseAndSetIfChanged(ref _selectedLanguage, value);
    }

    /// <summary>
    /// Switches the program to the selected language and keeps the choice.
    /// </summary>
    public Task LanguageSelectionChangedAsync()
    {
        LocalizationProvider.SelectedLanguage = SelectedLanguage;
        return Task.Run(() => IxmeRen.Abstractions.DataReadWriter.Save(Paths.LanguageSettings,
            new LanguageSettings { SelectedLanguage = SelectedLanguage }));
    }
}
