/*
 * Tests the track search engine: sorting found tracks against a sought track under transfer
 * presets, fuzzy song scoring, title cleaning, Arabic-script detection, and a search retried
 * without the featured artist. FakeSearchSettings serves as settings reader, sorter helper and
 * preset provider in one object. Song builds tracks with CleanTitle already set, and Sort runs
 * DeleteNotValidTracksAsync on a result, then reads back what was kept in order.
 */
using IxmeRen.Shared.SearchEngine;
using IxmeRen.Shared.SearchEngine.Enums;
using IxmeRen.Shared.SearchEngine.Helpers;
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.SearchEngine.SearchResults;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Settings;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.Settings.Interfaces;
using IxmeRen.Shared.Settings.TransferPresets;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.Shared.SharedAbstractions.Models;
using Xunit;

namespace IxmeRen.Tests.Shared;

/// <summary>
/// Settings the user turned on, the rest off; the sorter helper leaves the options as read.
/// </summary>
internal sealed class FakeSearchSettings : ISettingsReader, ISorterHelper, ITransferPresetProvider
{
    /// <summary>
    /// These options report as required, and every other option reads as off.
    /// </summary>
    private readonly HashSet<SettingsOptionType> _on;

    public FakeSearchSettings(TransferPreset preset, params SettingsOptionType[] on)
    {
        TransferPreset = preset;
        _on = on.ToHashSet();
    }

    public TransferPreset TransferPreset { get; }

    /// <summary>
    /// The dictionary is empty, so no option carries a stored value.
    /// </summary>
    public Task<IDictionary<SettingsOptionType, SettingsOption>> GetAllSettingsAsync() =>
        Task.FromResult<IDictionary<SettingsOptionType, SettingsOption>>(new Dictionary<SettingsOptionType, SettingsOption>());

    public Task<bool> IsSettingOptionRequiredAsync(SettingsOptionType optionType) => Task.FromResult(_on.Contains(optionType));

    /// <summary>
    /// The delete options are left exactly as the sorter passes them.
    /// </summary>
    public Task DecorateTrackDeleteOptions(TrackDeleteOptions options, SortTracksExtension tracksExtension, CancellationToken token) =>
        Task.CompletedTask;

    public static TrackSorter Sorter(TransferPreset preset)
    {
        // The same object fills all three roles, and these sorts always run with the
        // skip-unmatched-tracks and skip-unmatched-artists options on.
        var settings = new FakeSearchSettings(preset, SettingsOptionType.SkipNotMatchedTracks, SettingsOptionType.SkipNotMatchedArtists);
        return new TrackSorter(settings, settings, settings, new SortPriorityHelper(settings));
    }

    /// <summary>
    /// A track as the search hands it on: its clean title and version already set.
    /// </summary>
    public static Track Song(string title, string artist, string isrc = "")
    {
        // Every song shares this album, so album matching only differs where a test builds its own
        // track. The helper call fills CleanTitle, which the sorter, scoring and the CleanTitle
        // test read.
        var track = new Track { Title = title, Artist = artist, Album = "A Night at the Opera", ISRC = isrc };
        SortPriorityHelper.SetTrackCleanTitleAndAlbum(track);
        return track;
    }

    public static async Task<List<string>> Sort(TransferPreset preset, params Track[] found)
    {
        // The sought track is Bohemian Rhapsody by Queen with an ISRC. ResultItems keeps only the
        // tracks that survive the sort, formatted as "Title / Artist".
        var result = new TrackSearchResult(Song("Bohemian Rhapsody", "Queen", "GBUM71029604"), found.Cast<ITrack>().ToList());
        await Sorter(preset).DeleteNotValidTracksAsync(result, CancellationToken.None);
        return result.ResultItems.Select(t => t.Title + " / " + t.Artist).ToList();
    }
}

public class SearchEngineTests
{
    [Fact]
    public async Task BroadMatch_DropsFarTitlesAndRanksTheBestMatchFirst()
    {
        // At accuracy 65, "Hello" by Adele and "Another One Bites the Dust" are dropped. "BR" is
        // kept despite its title because its ISRC equals the sought one.
        var kept = await FakeSearchSettings.Sort(new BroadMatchTransferPreset { TransferAccuracy = 65 },
            FakeSearchSettings.Song("Hello", "Adele"),
            FakeSearchSettings.Song("Bohemian Rapsody", "Queen"),
            FakeSearchSettings.Song("Another One Bites the Dust", "Queen"),
            FakeSearchSettings.Song("Bohemian Rhapsody", "Queen"),
            FakeSearchSettings.Song("BR", "Queen", "GBUM71029604"));

        // The same ISRC wins whatever the title; then the exact title before the misspelt one.
        Assert.Equal(new[] { "BR / Queen", "Bohemian Rhapsody / Queen", "Bohemian Rapsody / Queen" }, kept);
    }

    [Fact]
    public async Task ExactMatch_WithAlbumsChecked_DropsTheSameSongOfAnotherAlbum()
    {
        // Only the skip-unmatched-albums option is on, under the exact preset.
        var settings = new FakeSearchSettings(new ExactTransferPreset(), SettingsOptionType.SkipNotMatchedAlbums);
        // This track is built by hand because Song always uses the same album. It has the same
        // title and artist but the album "Greatest Hits".
        var other = new Track { Title = "Bohemian Rhapsody", Artist = "Queen", Album = "Greatest Hits" };
        SortPriorityHelper.SetTrackCleanTitleAndAlbum(other);
        var result = new TrackSearchResult(FakeSearchSettings.Song("Bohemian Rhapsody", "Queen"),
            new List<ITrack> { other, FakeSearchSettings.Song("Bohemian Rhapsody", "Queen") });

        await new TrackSorter(settings, settings, settings, new SortPriorityHelper(settings)).DeleteNotValidTracksAsync(result, CancellationToken.None);

        // Only the track from the sought track's album survives.
        Assert.Equal(new[] { "A Night at the Opera" }, result.ResultItems.Select(t => t.Album));
    }

    [Fact]
    public void FuzzyScores_NearTitleScoresHigherThanFarTitle()
    {
        // The misspelt title, missing one letter, should score between 0.8 and 0.99 as a decimal.
        // The unrelated title should score under 0.5.
        var near = MusicItemsEquality.CalculateEqualValueBeetweenTwoSongs(
            FakeSearchSettings.Song("Bohemian Rapsody", "Queen"), FakeSearchSettings.Song("Bohemian Rhapsody", "Queen"));
        var far = MusicItemsEquality.CalculateEqualValueBeetweenTwoSongs(
            FakeSearchSettings.Song("Another One Bites the Dust", "Queen"), FakeSearchSettings.Song("Bohemian Rhapsody", "Queen"));

        Assert.InRange(near, 0.8m, 0.99m);
        Assert.True(far < 0.5m, $"far {far}");
    }

    [Fact]
    public void CleanTitle_OfARemix_DropsTheWholeWord()
    {
        var track = FakeSearchSettings.Song("Bohemian Rhapsody (Remix)", "Queen");

        // The word "Remix" is removed but its brackets stay, giving "Bohemian Rhapsody ()".
        Assert.Equal("Bohemian Rhapsody ()", track.CleanTitle);
    }

    [Fact]
    public void IsArabic_HoldsForArabicLettersAlone()
    {
        // Latin with an accent, Cyrillic and Chinese all answer false; only Arabic letters answer
        // true.
        Assert.True("سلام".IsArabic());
        Assert.False("Beyoncé".IsArabic());
        Assert.False("Кино".IsArabic());
        Assert.False("周杰倫".IsArabic());
    }

    /// <summary>
    /// Finds a song only when its artist is asked without the featured one.
    /// </summary>
    private sealed class NoFeatSearcher : ITrackSearcher
    {
        /// <summary>
        /// A search by track returns Hello by Adele only when the artist does not contain "feat". A
        /// search by text always returns nothing.
        /// </summary>
        public Task<IEnumerable<ITrack>> SearchMusicItemAsync(ITrack item, CancellationToken token) =>
            Task.FromResult<IEnumerable<ITrack>>(item.Artist.Contains("feat")
                ? new List<ITrack>()
                : new List<ITrack> { FakeSearchSettings.Song("Hello", "Adele") });

        public Task<IEnumerable<ITrack>> SearchMusicItemAsync(string searchCriteria, CancellationToken token) =>
            Task.FromResult<IEnumerable<ITrack>>(new List<ITrack>());
    }

    [Fact]
    public async Task NoFeatFindOriginal_SearchesAgainWhenOnlyTheArtistNamesAFeaturedOne()
    {
        var settings = new FakeSearchSettings(new BroadMatchTransferPreset { TransferAccuracy = 65 }, SettingsOptionType.NoFeatFindOriginal);
        // The logger comes from IxmeRenLogger, and the sorter helper is built over the same
        // settings object.
        var algorithm = new TrackSearchAlgorithm(new NoFeatSearcher(), settings, settings, settings, null!,
            new SortPriorityHelper(settings), IxmeRenLogger.Logger);

        // The searcher finds nothing for "Adele feat. Someone". Hello by Adele can only come from
        // a second search made without the featured artist, with NoFeatFindOriginal on.
        var result = await algorithm.TrackSearchAsync(new Track { Title = "Hello", Artist = "Adele feat. Someone" }, CancellationToken.None);

        Assert.Equal(new[] { "Hello / Adele" }, result.ResultItems.Select(t => t.Title + " / " + t.Artist));
    }
}
