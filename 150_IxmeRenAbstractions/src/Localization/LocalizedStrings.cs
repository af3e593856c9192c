/*
 * Exposes every localized text as a bindable property. Each root key property passes its own name
 * to LocalizationProvider.GetString and returns the result, and group properties hold
 * LocalizedGroup objects for nested keys. The indexer looks for a group whose GroupName matches
 * the name and, failing that, reads a root key of that name. OnLanguageChanged first calls each
 * group's OnLanguageChanged, then raises change events on the root so that bindings read their
 * texts again. The group list is rebuilt by reflection on every call, with the private raw values
 * group appended.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace IxmeRen.Abstractions.Localization;

/// <summary>
/// The strings that the views bind to through LocalizationProvider.Localization: groups ("Strings.X"), keys of
/// the root ("ServiceTitle") and the root indexer ("[SourceServiceTitle]", "[RawLocalizedValues][Application_Continue]").
/// </summary>
public sealed class LocalizedStrings : INotifyPropertyChanged
{
    /// <summary>
    /// Kept private, so Groups() would not find it through GetProperties(), which returns only
    /// public properties; it is appended to the list there by hand.
    /// </summary>
    private readonly LocalizedGroup _rawLocalizedValues = new("RawLocalizedValues");

    // Groups read by the views and the code (the group of a key is the first step of its binding path).
    public AutoSyncGroup AutoSync { get; } = new();
    public ButtonsGroup Buttons { get; } = new();
    public ChartsPageGroup ChartsPage { get; } = new();
    public ColumnsGroup Columns { get; } = new();
    public CommandsGroup Commands { get; } = new();
    public CommentariesGroup Commentaries { get; } = new();
    public CommonGroup Common { get; } = new();
    public CurrentGroup Current { get; } = new();
    public CurrentInstanceGroup CurrentInstance { get; } = new();
    public CurrentLocalizationGroup CurrentLocalization { get; } = new();
    public ExportAsFileGroup ExportAsFile { get; } = new();
    public HelpGroup Help { get; } = new();
    public HelpPagesGroup HelpPages { get; } = new();
    public HelpStringsGroup HelpStrings { get; } = new();
    public LocalizationGroup Localization { get; } = new();
    public LocalizationProviderGroup LocalizationProvider { get; } = new();
    public MatchGroup Match { get; } = new();
    public MediaItemsGroup MediaItems { get; } = new();
    public MusicGridControlsLocalizationGroup MusicGridControlsLocalization { get; } = new();
    public PlexGroup Plex { get; } = new();
    public QuizGroup Quiz { get; } = new();
    /// <summary>
    /// Built from the base type with its name passed in. Groups() still finds it, because
    /// IsAssignableTo is true when the property type is LocalizedGroup itself.
    /// </summary>
    public LocalizedGroup ResourceManager { get; } = new("ResourceManager");
    public ResourcesGroup Resources { get; } = new();
    public ResultCommonGroup ResultCommon { get; } = new();
    public SelectPagesGroup SelectPages { get; } = new();
    public SettingsGroup Settings { get; } = new();
    public StringsGroup Strings { get; } = new();
    public TesterGroup Tester { get; } = new();
    public TextsGroup Texts { get; } = new();
    public TransferGroup Transfer { get; } = new();
    public WelcomePageGroup WelcomePage { get; } = new();

    // Keys of the root.
    public string AddRule => Get();
    /// <summary>
    /// Get() receives the property name through CallerMemberName, so this reads the key
    /// "AmazonHelpPage_Step1". Renaming a property changes the key it looks up. Nothing is cached:
    /// each read asks the provider again.
    /// </summary>
    public string AmazonHelpPage_Step1 => Get();
    public string AmazonHelpPage_Step2 => Get();
    public string AmazonHelpPage_Title => Get();
    public string AttachFile => Get();
    public string AttachedLog => Get();
    public string CatalogPage_EmailAddress => Get();
    public string CatalogPage_EmailAddress_Error => Get();
    public string CatalogPage_Subject => Get();
    public string ChooseServer => Get();
    public string ContactSupportFoundExample => Get();
    public string ContactSupportFoundExampleHeader => Get();
    public string ContactSupportNotFoundExample => Get();
    public string ContactSupportNotFoundExampleHeader => Get();
    public string ContactSupportPositiveExample => Get();
    public string ContactSupportPositiveExampleHeader => Get();
    public string ContactSupportSearchLabel => Get();
    public string CoreApplicationUnavailable => Get();
    public string CreatePlaylist => Get();
    public string CreateSmartPlaylistTitle => Get();
    public string Details => Get();
    public string Failed => Get();
    public string GetStats => Get();
    public string HowItWorks => Get();
    public string LanguagesIdentifier => Get();
    public string LoadPagePartInfo => Get();
    public string Match_ArtistNumber => Get();
    public string Match_Strings_CleanList => Get();
    public string Match_TrackAlbum => Get();
    public string Match_TrackArtist => Get();
    public string Match_TrackCategory => Get();
    public string Match_TrackName => Get();
    public string Match_TrackTime => Get();
    public string Matching_ResetList => Get();
    public string MusicServices => Get();
    public string Name => Get();
    public string NormalCopyPresentationText10 => Get();
    public string NormalCopyPresentationText11 => Get();
    public string NormalCopyPresentationText12 => Get();
    public string NormalCopyPresentationText7 => Get();
    public string NormalCopyPresentationText8 => Get();
    public string NormalCopyPresentationText9 => Get();
    public string NotFound => Get();
    public string Playlist => Get();
    public string PrintTracks => Get();
    public string Remove => Get();
    public string RemoveFile => Get();
    public string SaveTemplate => Get();
    public string ServiceTitle => Get();
    public string SmartPlaylistMenuButtonText => Get();
    public string Subject => Get();
    public string Templates => Get();
    public string TransferAccuracyText => Get();
    public string TransferAccuracyTipText => Get();
    public string TransferDjLibrary => Get();
    public string TransferDjLibraryTransferOptionsText => Get();
    public string TransferMinimumMatchingCategoryLocalizationText => Get();
    public string TransferTransferPresetLocalizationText => Get();
    public string Uploaded => Get();
    public string WriteSupportEmail => Get();

    /// <summary>
    /// A key of the root, or the group of that name.
    /// </summary>
    public object this[string key] => Groups().FirstOrDefault(group => group.GroupName == key) ?? (object)Get(key);

    /// <summary>
    /// Raised only by OnLanguageChanged, and only for the root. The groups' texts are refreshed
    /// through the calls made to each group.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Groups are told first, then the root events fire, so every binding path gets its
    /// notification in one pass.
    /// </summary>
    internal void OnLanguageChanged()
    {
        foreach (var group in Groups())
            group.OnLanguageChanged();

        // An empty property name means that every property of the object has changed, so each root
        // key binding reads its text again.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        // "Item" is the name of the default indexer, so this refreshes bindings such as
        // "[SourceServiceTitle]" that the empty-name event may not reach.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item"));
    }

    /// <summary>
    /// The indexer itself is a public property, but its type is object, so the Where filter drops
    /// it before GetValue runs. GetValue would otherwise need index arguments. A new array is built
    /// on every indexer read and language change.
    /// </summary>
    private LocalizedGroup[] Groups() =>
        GetType().GetProperties()
            .Where(property => property.PropertyType.IsAssignableTo(typeof(LocalizedGroup)))
            .Select(property => (LocalizedGroup)property.GetValue(this))
            .Append(_rawLocalizedValues)
            .ToArray();

    // The root holds a group named LocalizationProvider, so the provider is named in full here.
    private static string Get([CallerMemberName] string key = "") =>
        global::IxmeRen.Abstractions.Localization.LocalizationProvider.GetString(key);
}
