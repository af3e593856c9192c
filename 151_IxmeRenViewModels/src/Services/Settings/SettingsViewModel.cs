using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive;
using IxmeRen.Shared.Settings.Interfaces;
using IxmeRen.Shared.Settings.TransferPresets;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Services.Settings.EventArgs;
using IxmeRen.ViewModels.Services.Settings.Models;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Interfaces;
using IxmeRen.ViewModels.Services.Settings.SettingsTabs;
using IxmeRen.ViewModels.ViewModels.Components.Settings.Server;
using IxmeRen.ViewModels.ViewModels.Settings;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.Settings;

/// <summary>
/// The program's settings: the tabs (one instance each, shared by the settings controls), the
/// transfer preset, the theme and the imported files and web URLs. Reading and saving the options
/// belong to the settings job.
/// </summary>
public class SettingsViewModel : SettingsPageViewModel, ITransferPresetProvider
{
    private static Theme _selectedTheme;
    private SettingsTab _selectedSettingsTab;
    private TransferPreset _selectedTransferPreset;
    private bool _isAutoRetryPossible = true;

    public SettingsViewModel()
    {
        foreach (var tab in new SettingsTab[]
                 {
                     TransferSettingsTab, SpotifySettingsTab, AppleMusicSettingsTab, TxtSettingsTab, FileSettingsTab,
                     ViewSettingsTab, CacheSettingsTab, WebHooksSettingsTab, OtherSettingsTab
                 })
        {
            Tabs.Add(tab);
        }

        this.WhenAnyValue(x => x.SelectedTab).Subscribe(tab => SelectedSettingsTab = tab as SettingsTab);

        DeleteImportedFileCommand = ReactiveCommand.Create<ConfigureImportedResourceArgs<ImportedFile>>(args =>
            args?.Category.ImportedResources.Remove(args.Resource));
        DeleteImportedWebUrlCommand = ReactiveCommand.Create<ConfigureImportedResourceArgs<ImportedWebUrl>>(args =>
            args?.Category.ImportedResources.Remove(args.Resource));
        EditImportedFileCommand = ReactiveCommand.Create<ConfigureImportedResourceArgs<ImportedFile>>(_ => { });
        EditImportedWebUrlCommand = ReactiveCommand.Create<ConfigureImportedResourceArgs<ImportedWebUrl>>(_ => { });
        SelectEncodingCommand = ReactiveCommand.Create<ConfigureImportedResourceArgs<ImportedFile>>(_ => { });
        ShowHelpMessage = ReactiveCommand.Create(() => { });
    }

    /// <summary>
    /// Raised when the user picks another theme; the application swaps its colours.
    /// </summary>
    public static event Action<Theme> ThemeChanged;

    /// <summary>
    /// The themes the program has, the default first.
    /// </summary>
    public static IReadOnlyList<Theme> SupportedThemes { get; } = new[]
    {
        new Theme("Light", "avares://IxmeRen/Styles/Themes/Light.axaml"),
        new Theme("Dark", "avares://IxmeRen/Styles/Themes/Dark.axaml")
    };

    public static Theme SelectedTheme
    {
        get => _selectedTheme ?? SupportedThemes[0];
        set
        {
            if (value == null || value == _selectedTheme)
            {
                return;
            }

            _selectedTheme = value;
            IxmeRen.Abstractions.DataReadWriter.Save(Paths.SelectedTheme, value);
            ThemeChanged?.Invoke(value);
        }
    }

    public static TransferSettingsTab TransferSettingsTab { get; } = new() { Title = "Transfer", ContentClass = "TransferSettings" };
    public static SpotifySettingsTab SpotifySettingsTab { get; } = new() { Title = "Spotify", ContentClass = "SpotifySettings" };
    public static AppleMusicSettingsTab AppleMusicSettingsTab { get; } = new() { Title = "Apple Music", ContentClass = "AppleMusicSettings" };
    public static TxtSettingsTab TxtSettingsTab { get; } = new() { Title = "TXT", ContentClass = "TxtSettings" };
    public static FileSettingsTab FileSettingsTab { get; } = new() { Title = "Files", ContentClass = "FileSettings" };
    public static ViewSettingsTab ViewSettingsTab { get; } = new() { Title = "View", ContentClass = "ViewSettings" };
    public static CacheSettingsTab CacheSettingsTab { get; } = new() { Title = "Cache", ContentClass = "CacheSettings" };
    public static WebHooksSettingsTab WebHooksSettingsTab { get; } = new() { Title = "Web hooks", ContentClass = "WebHooksSettings" };
    public static OtherSettingsTab OtherSettingsTab { get; } = new() { Title = "Other", ContentClass = "OtherSettings" };

    public SettingsTab SelectedSettingsTab
    {
        get => _selectedSettingsTab;
        set => SetProperty(ref _selectedSettingsTab, value);
    }

    /// <summary>
    /// The services the user is signed in to.
    /// </summary>
    public LoggedServicesViewModel LoggedServicesViewModel { get; } = new();

    /// <summary>
    /// The settings tester that SettingsTesterPage and SettingsTesterTrackPage show.
    /// </summary>
    public Tester.SettingsTester MusicClient { get; } = new();

    public ObservableCollection<TransferPreset> AvailableTransferPresets { get; } = new();

    public TransferPreset SelectedTransferPreset
    {
        get => _selectedTransferPreset;
        set => SetProperty(ref _selectedTransferPreset, value);
    }

    TransferPreset ITransferPresetProvider.TransferPreset => SelectedTransferPreset;

    /// <summary>
    /// The switch of the automatic retries (TransferSettingsTab.AutoRetryActions lists them), and
    /// whether the current preset allows them.
    /// </summary>
    public AutoRetryAction AutoRetryAction { get; } = new();

    public bool IsAutoRetryPossible
    {
        get => _isAutoRetryPossible;
        set => SetProperty(ref _isAutoRetryPossible, value);
    }

    /// <summary>
    /// The transfer settings' help; what it shows belongs to the settings job.
    /// </summary>
    public ReactiveCommand<Unit, Unit> ShowHelpMessage { get; }

    /// <summary>
    /// The sources with imported files and web URLs, and what was imported into each.
    /// </summary>
    public ObservableCollection<IImportedResourcesService<ImportedFile>> ImportedFiles { get; } = new();
    public ObservableCollection<IImportedResourcesService<ImportedWebUrl>> ImportedWebUrls { get; } = new();

    public ReactiveCommand<ConfigureImportedResourceArgs<ImportedFile>, Unit> DeleteImportedFileCommand { get; }
    public ReactiveCommand<ConfigureImportedResourceArgs<ImportedFile>, Unit> EditImportedFileCommand { get; }
    public ReactiveCommand<ConfigureImportedResourceArgs<ImportedFile>, Unit> SelectEncodingCommand { get; }
    public ReactiveCommand<ConfigureImportedResourceArgs<ImportedWebUrl>, Unit> DeleteImportedWebUrlCommand { get; }
    public ReactiveCommand<ConfigureImportedResourceArgs<ImportedWebUrl>, Unit> EditImportedWebUrlCommand { get; }
}
