using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using IxmeRen.MessageBoxManager;
using IxmeRen.Shared.Consts;
using IxmeRen.Shared.Licensing.Enum;
using IxmeRen.Shared.Settings;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.Settings.Interfaces;
using IxmeRen.Shared.Settings.TransferPresets;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Helper.Files;
using IxmeRen.ViewModels.Models.Settings.WebHooksSettings;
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
/// transfer preset, the theme and the imported files and web URLs. The tabs show the settings of
/// Paths.Settings (read at start and again when the page opens); saving writes them there.
/// The jobs read the settings here: an option by IsSettingOptionRequired (071's reader), the preset as
/// the ITransferPresetProvider, the other values on the tabs (TransferSettingsTab's minimum category,
/// SpotifySettingsTab.TransferAccuracy, AppleMusicSettingsTab's storefront, TxtSettingsTab's and
/// FileSettingsTab's format items, ViewSettingsTab.SelectedInitialPage, WebHooksSettingsTab's endpoints).
/// </summary>
public class SettingsViewModel : SettingsPageViewModel, ITransferPresetProvider, ISettingsReader, ISettingsUpdater
{
    private static Theme _selectedTheme;
    private readonly SettingsStorage _storage = new(Paths.Settings);
    private SettingsTab _selectedSettingsTab;
    private TransferPreset _selectedTransferPreset;
    private bool _isAutoRetryPossible = true;

    public SettingsViewModel()
    {
        foreach (var tab in new SettingsTab[]
                 {
                     TransferSettingsTab, SpotifySettingsTab, AppleMusicSettingsTab, TxtSettingsTab, CsvSettingsTab,
                     FileSettingsTab, ImportedFilesSettingsTab, ImportedWebUrlsSettingsTab, ViewSettingsTab,
                     CacheSettingsTab, WebHooksSettingsTab, CredentialsSettingsTab, OtherSettingsTab
                 })
        {
            Tabs.Add(tab);
        }

        AvailableTransferPresets.Add(new BroadMatchTransferPreset());
        AvailableTransferPresets.Add(new ExactTransferPreset());

        this.WhenAnyValue(x => x.SelectedTab).Subscribe(tab =>
        {
            SelectedSettingsTab = tab as SettingsTab;
            // The tester tries the transfer settings.
            IsSettingsTesterVisible = tab is TransferSettingsTab;
        });
        // Only a broad preset retries what it didn't find.
        this.WhenAnyValue(x => x.SelectedTransferPreset).Subscribe(preset => IsAutoRetryPossible = preset is BroadTransferPreset);

        DeleteImportedFileCommand = ReactiveCommand.CreateFromTask<ConfigureImportedResourceArgs<ImportedFile>>(DeleteAsync);
        DeleteImportedWebUrlCommand = ReactiveCommand.CreateFromTask<ConfigureImportedResourceArgs<ImportedWebUrl>>(DeleteAsync);
        EditImportedFileCommand = ReactiveCommand.CreateFromTask<ConfigureImportedResourceArgs<ImportedFile>>(RenameAsync);
        EditImportedWebUrlCommand = ReactiveCommand.CreateFromTask<ConfigureImportedResourceArgs<ImportedWebUrl>>(RenameAsync);
        SelectEncodingCommand = ReactiveCommand.CreateFromTask<ConfigureImportedResourceArgs<ImportedFile>>(args =>
            args?.Service.SaveAndReloadAsync() ?? Task.CompletedTask);
        ShowHelpMessage = ReactiveCommand.CreateFromTask(() => MessageBox.ShowHelp(
            $"{UiTransferPresetConsts.ExactMatchName}: {UiTransferPresetConsts.ExactMatchDescription}{Environment.NewLine}{Environment.NewLine}" +
            $"{UiTransferPresetConsts.BroadMatchName}: {UiTransferPresetConsts.BroadMatchDescription}"));

        ApplyAsync(_storage).GetAwaiter().GetResult();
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

    /// <summary>
    /// The supported theme that Paths.SelectedTheme names (written when the user picked it), or null.
    /// </summary>
    public static Theme SavedTheme =>
        SupportedThemes.FirstOrDefault(x => x.Name == Paths.SelectedTheme.CreateOrReadJson(SupportedThemes[0]).Data?.Name);

    public static TransferSettingsTab TransferSettingsTab { get; } = new() { Title = "Transfer", ContentClass = "TransferSettings" };
    public static SpotifySettingsTab SpotifySettingsTab { get; } = new() { Title = "Spotify", ContentClass = "SpotifySettings" };
    public static AppleMusicSettingsTab AppleMusicSettingsTab { get; } = new() { Title = "Apple Music", ContentClass = "AppleMusicSettings" };
    public static TxtSettingsTab TxtSettingsTab { get; } = new() { Title = "TXT", ContentClass = "TxtSettings" };
    public static CsvSettingsTab CsvSettingsTab { get; } = new() { Title = "CSV", ContentClass = "CsvSettings" };
    public static FileSettingsTab FileSettingsTab { get; } = new() { Title = "Files", ContentClass = "FileSettings" };
    public static SettingsTab ImportedFilesSettingsTab { get; } = new() { Title = "Imported files", ContentClass = "ImportedFilesSettings" };
    public static SettingsTab ImportedWebUrlsSettingsTab { get; } = new() { Title = "Imported web URLs", ContentClass = "ImportedWebUrlsSettings" };
    public static ViewSettingsTab ViewSettingsTab { get; } = new() { Title = "View", ContentClass = "ViewSettings" };
    public static CacheSettingsTab CacheSettingsTab { get; } = new() { Title = "Cache", ContentClass = "CacheSettings" };
    public static WebHooksSettingsTab WebHooksSettingsTab { get; } = new() { Title = "Web hooks", ContentClass = "WebHooksSettings" };
    public static SettingsTab CredentialsSettingsTab { get; } = new() { Title = "Credentials", ContentClass = "CredentialsSettings" };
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
    /// The CSV tab's control: its options and the tip on CSV files.
    /// </summary>
    public CsvSettingsViewModel CsvSettingsViewModel { get; } = new() { SelectedSettingsTab = CsvSettingsTab };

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
    public AutoRetryAction AutoRetryAction { get; } = IxmeRenSettingsOption.For<AutoRetryAction>(SettingsOptionType.AutoRetry);

    public bool IsAutoRetryPossible
    {
        get => _isAutoRetryPossible;
        set => SetProperty(ref _isAutoRetryPossible, value);
    }

    /// <summary>
    /// The transfer settings' help: what the presets do.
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

    /// <summary>
    /// Every option the tabs show, the retries' switch among them.
    /// </summary>
    private IEnumerable<IxmeRenSettingsOption> AllOptions =>
        Tabs.OfType<SettingsTab>().SelectMany(x => x.AllOptions).Append(AutoRetryAction);

    /// <summary>
    /// Whether an option is on, as the tabs show it; automatic retries only where the preset allows them. An
    /// option that no tab shows reads as saved, else as its default.
    /// </summary>
    public bool IsSettingOptionRequired(SettingsOptionType optionType)
    {
        if (optionType == SettingsOptionType.AutoRetry && !IsAutoRetryPossible)
        {
            return false;
        }

        return AllOptions.FirstOrDefault(x => x.Type == optionType)?.Checked ?? _storage.IsSettingOptionRequired(optionType);
    }

    public Task<bool> IsSettingOptionRequiredAsync(SettingsOptionType optionType) =>
        Task.FromResult(IsSettingOptionRequired(optionType));

    public async Task<IDictionary<SettingsOptionType, SettingsOption>> GetAllSettingsAsync()
    {
        var settings = await _storage.GetAllSettingsAsync();
        foreach (var option in AllOptions)
        {
            settings[option.Type] = new SettingsOption(option.Type, option.DefaultValue, IsSettingOptionRequired(option.Type),
                option.Display, option.DisplayName, IxmeRenLicense.Trial);
        }

        return settings;
    }

    /// <summary>
    /// Turns an option on or off, in its tab and in the saved settings.
    /// </summary>
    public Task SetSettingOptionValueAsync(SettingsOptionType optionType, bool newValue)
    {
        foreach (var option in AllOptions.Where(x => x.Type == optionType))
        {
            option.Checked = newValue;
        }

        return _storage.SetSettingOptionValueAsync(optionType, newValue);
    }

    protected override async Task RefreshSettingsAsync()
    {
        _storage.Reload();
        await ApplyAsync(_storage);
        LoggedServicesViewModel.Refresh(MainViewModel?.Sections);
    }

    /// <summary>
    /// Writes every tab's settings to Paths.Settings: the options through the updater, then the other values.
    /// </summary>
    protected override async Task SaveSettingsAsync()
    {
        foreach (var option in AllOptions)
        {
            await _storage.SetSettingOptionValueAsync(option.Type, option.Checked);
        }

        var settings = _storage.Settings;
        settings.TransferPreset = SelectedTransferPreset?.Name;
        settings.TransferAccuracy = AvailableTransferPresets.OfType<BroadTransferPreset>().First().TransferAccuracy;
        settings.SearchResultFilterCategory = TransferSettingsTab.SelectedSearchResultFilterCategory;
        settings.SpotifyTransferAccuracy = SpotifySettingsTab.TransferAccuracy;
        settings.IsAppleMusicStorefrontEnabled = AppleMusicSettingsTab.IsOptionEnabled;
        settings.AppleMusicStorefront = AppleMusicSettingsTab.SelectedStorefront;
        settings.TxtFormatItems = new List<string>
            { TxtSettingsTab.FirstTxtFormatItem, TxtSettingsTab.SecondTxtFormatItem, TxtSettingsTab.ThirdTxtFormatItem };
        settings.IsPathFormatEnabled = FileSettingsTab.PathFormatOption.Checked;
        settings.PathFormatItems = new List<string> { FileSettingsTab.FirstPathFormatItem, FileSettingsTab.SecondPathFormatItem };
        settings.InitialPage = ViewSettingsTab.SelectedInitialPage;
        settings.WebHookEndpoints = WebHooksSettingsTab.Settings.Endpoints.Select(x => x.Url)
            .Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
        await _storage.SaveAsync();
    }

    /// <summary>
    /// Sets every tab and the preset to the defaults (saving them is the user's choice).
    /// </summary>
    protected override Task SetDefaultSettingsAsync() => ApplyAsync(new SettingsStorage(null));

    /// <summary>
    /// Shows the settings of a file that the user picks (a settings file as saving writes it); saving keeps them.
    /// </summary>
    protected override async Task LoadSettingsFromFileAsync()
    {
        var path = await FilesProvider.SelectOpenFilePath(new[] { new IxmeRenFileType("JSON", "json") });
        if (path != null)
        {
            await LoadSettingsFromFileAsync(path);
        }
    }

    public async Task LoadSettingsFromFileAsync(string path)
    {
        if (SettingsStorage.Read(path) == null)
        {
            await MessageBox.ShowError(Abstractions.Localization.LocalizationProvider.CurrentLocalization.SettingsNotLoaded);
            return;
        }

        await ApplyAsync(new SettingsStorage(path));
    }

    protected override Task RunSettingsTesterAsync() => MusicClient.RunTestAsync(this, this);

    /// <summary>
    /// Shows the settings that a storage holds in the tabs: each option as its reader reads it (its default where it
    /// holds none), and the other values.
    /// </summary>
    private async Task ApplyAsync(SettingsStorage storage)
    {
        var options = await storage.GetAllSettingsAsync();
        foreach (var option in AllOptions)
        {
            option.Checked = options.TryGetValue(option.Type, out var saved) ? saved.IsSelected : option.DefaultValue;
        }

        var settings = storage.Settings;
        AvailableTransferPresets.OfType<BroadTransferPreset>().First().TransferAccuracy = settings.TransferAccuracy;
        SelectedTransferPreset = AvailableTransferPresets.FirstOrDefault(x => x.Name == settings.TransferPreset)
                                 ?? AvailableTransferPresets[0];
        TransferSettingsTab.SelectedSearchResultFilterCategory = settings.SearchResultFilterCategory;
        SpotifySettingsTab.TransferAccuracy = settings.SpotifyTransferAccuracy;
        AppleMusicSettingsTab.IsOptionEnabled = settings.IsAppleMusicStorefrontEnabled;
        AppleMusicSettingsTab.SelectedStorefront = settings.AppleMusicStorefront;
        var txt = settings.TxtFormatItems.Concat(new SavedSettings().TxtFormatItems).ToList();
        (TxtSettingsTab.FirstTxtFormatItem, TxtSettingsTab.SecondTxtFormatItem, TxtSettingsTab.ThirdTxtFormatItem) = (txt[0], txt[1], txt[2]);
        FileSettingsTab.PathFormatOption.Checked = settings.IsPathFormatEnabled;
        var path = settings.PathFormatItems.Concat(new SavedSettings().PathFormatItems).ToList();
        (FileSettingsTab.FirstPathFormatItem, FileSettingsTab.SecondPathFormatItem) = (path[0], path[1]);
        ViewSettingsTab.SelectedInitialPage = settings.InitialPage;
        WebHooksSettingsTab.Settings.Endpoints.Clear();
        foreach (var url in settings.WebHookEndpoints)
        {
            WebHooksSettingsTab.Settings.Endpoints.Add(new WebHookEndpoint(url));
        }
    }

    private static async Task DeleteAsync<T>(ConfigureImportedResourceArgs<T> args) where T : ImportedResourceBase
    {
        if (args == null)
        {
            return;
        }

        args.Category.ImportedResources.Remove(args.Resource);
        await args.Service.SaveAndReloadAsync();
    }

    /// <summary>
    /// Gives the resource the name typed into its edit box (the edit button runs this before the box confirms it).
    /// </summary>
    private static async Task RenameAsync<T>(ConfigureImportedResourceArgs<T> args) where T : ImportedResourceBase
    {
        var name = args?.Resource.EditViewModel.Text;
        if (string.IsNullOrWhiteSpace(name))
        {
            return;
        }

        args.Resource.Name = name;
        await args.Service.SaveAndReloadAsync();
    }
}
