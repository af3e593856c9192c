/*
 * Holds the transfer tab's settings: plain on/off search options, a pair of version options in a
 * mutually exclusive group, the search result filter category, and four auto-retry actions for
 * edits, EPs, mix cuts and HQ versions. All three kinds of option are exposed through AllOptions,
 * which SettingsViewModel walks to load, read and save their Checked states; the filter category
 * is saved separately as SearchResultFilterCategory.
 */
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Enum;
using ReactiveUI;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// The transfer settings: what a search finds and skips, the lowest grade of match a transfer takes and its
/// automatic retries (the words that a retry leaves out, as the track search drops them).
/// </summary>
public class TransferSettingsTab : SettingsTab
{
    /// <summary>
    /// Starts as Normal, as SavedSettings does; ApplyAsync then sets the saved value.
    /// </summary>
    private SearchResultFilterCategory _selectedSearchResultFilterCategory = SearchResultFilterCategory.Normal;

    public TransferSettingsTab()
    {
        AddOptions(SettingsOptionType.ReviewFoundSongs, SettingsOptionType.TransferPlaylistWithConfiguration,
            SettingsOptionType.TransferPlaylistDescription, SettingsOptionType.TransferPlaylistCover,
            SettingsOptionType.DoNotCreateDuplicates, SettingsOptionType.DuplicateIfAlbumSame,
            SettingsOptionType.AlwaysPreserveItemsOrder, SettingsOptionType.TransferIfArtistEmpty,
            SettingsOptionType.AdvancedSearch, SettingsOptionType.AdvancedSearchNonLatinSongs,
            SettingsOptionType.SearchAlbumWithoutArtist, SettingsOptionType.NoFeatFindOriginal,
            SettingsOptionType.NoOriginalFindRemix, SettingsOptionType.NoOriginalFindRemaster,
            SettingsOptionType.NoOriginalFindAcoustic, SettingsOptionType.NoOriginalFindLive,
            SettingsOptionType.NoOriginalFindRadio, SettingsOptionType.NoOriginalFindInstumental,
            SettingsOptionType.NoOriginalFindCover, SettingsOptionType.SkipKaraoke,
            SettingsOptionType.SkipTwelveInchVersions, SettingsOptionType.SkipNotMatchedTracks,
            SettingsOptionType.SkipNotMatchedArtists, SettingsOptionType.SkipNotMatchedAlbums,
            SettingsOptionType.SkipNotMatchedIsrcTracks);

        // Only explicit or only clean versions: one of them at most.
        var versions = new MutuallyExclusiveSettingsOptionGroup { GroupName = "TransferVersions" };
        versions.Options.Add(IxmeRenSettingsOption.For<SpecificOptions.BoolOption>(SettingsOptionType.TransferOnlyExplicitVersions));
        versions.Options.Add(IxmeRenSettingsOption.For<SpecificOptions.BoolOption>(SettingsOptionType.TransferOnlyCleanVersions));
        // Adding the group to OptionGroups brings both version options into the base AllOptions
        // and SetDefault.
        OptionGroups.Add(versions);

        foreach (var type in new[] { SettingsOptionType.SkipEdit, SettingsOptionType.SkipEP, SettingsOptionType.SkipMixCut, SettingsOptionType.SkipHQ })
        {
            // These go to AutoRetryActions rather than Options, so the base SetDefault does not
            // reset them; only the AllOptions override brings them in.
            AutoRetryActions.Add(IxmeRenSettingsOption.For<AutoRetryAction>(type));
        }
    }

    /// <summary>
    /// Every value of the enum, in declaration order, for the filter picker.
    /// </summary>
    public IReadOnlyList<SearchResultFilterCategory> AvailableSearchResultFilterCategories { get; } = System.Enum.GetValues<SearchResultFilterCategory>();

    public SearchResultFilterCategory SelectedSearchResultFilterCategory
    {
        get => _selectedSearchResultFilterCategory;
        set => this.RaiseAndSetIfChanged(ref _selectedSearchResultFilterCategory, value);
    }

    public ObservableCollection<AutoRetryAction> AutoRetryActions { get; } = new();

    /// <summary>
    /// Appends the retry actions so SettingsViewModel loads, reads and saves them like the tab's
    /// other options.
    /// </summary>
    public override IEnumerable<IxmeRenSettingsOption> AllOptions => base.AllOptions.Concat(AutoRetryActions);
}
