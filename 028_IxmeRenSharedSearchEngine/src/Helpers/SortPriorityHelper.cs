/*
 * Detects track versions such as remix, live or explicit by keyword matching on the title and
 * album, strips those keywords, and scores combinations of versions. A static table maps each
 * version flag to its keywords, a priority and an optional settings option. GetInappropriateWords
 * reads the settings row by row and sorts each row's keywords into words to delete or words to
 * replace. SetTrackCleanTitleAndAlbum fills a track's TrackVersion and VersionKeywords before
 * cleaning. GetSortPriority turns such a flag set into a number that grows with the count and
 * priority of the versions present.
 */
using IxmeRen.Shared.SearchEngine.Models;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.Settings.Interfaces;
using IxmeRen.Shared.SharedAbstractions.Enums;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Shared.SearchEngine.Helpers;

public class SortPriorityHelper
{
    /// <summary>
    /// Settings source queried by GetInappropriateWords, one option per table row.
    /// </summary>
    private readonly ISettingsReader _settingsProvider;

    /// <summary>
    /// Priorities run 0 to 16 in table order, each used once. The last four rows pass no option, so
    /// their OptionType defaults to None.
    /// </summary>
    private static readonly List<TrackVersionModel> TrackVersions = new List<TrackVersionModel>
    {
        new TrackVersionModel(new List<string> { "explicit version", "explicit" }, TrackKeywords.Explicit, 0, SettingsOptionType.TransferOnlyCleanVersions),

        new TrackVersionModel(new List<string> { "remastered", "remaster" }, TrackKeywords.Remastered, 1, SettingsOptionType.NoOriginalFindRemaster),
        new TrackVersionModel(new List<string> { "remix", "mix" }, TrackKeywords.Remix, 2, SettingsOptionType.NoOriginalFindRemix),
        new TrackVersionModel(new List<string> { "acoustic" }, TrackKeywords.Acoustic, 3, SettingsOptionType.NoOriginalFindAcoustic),
        new TrackVersionModel(new List<string> { "live" }, TrackKeywords.Live, 4, SettingsOptionType.NoOriginalFindLive),
        new TrackVersionModel(new List<string> { "radio" }, TrackKeywords.Radio, 5, SettingsOptionType.NoOriginalFindRadio),
        new TrackVersionModel(new List<string> { "instrumental", "instr" }, TrackKeywords.Instrumental, 6, SettingsOptionType.NoOriginalFindInstumental),
        new TrackVersionModel(new List<string> { "cover" }, TrackKeywords.Cover, 7, SettingsOptionType.NoOriginalFindCover),
        new TrackVersionModel(new List<string> { "edit" }, TrackKeywords.Edit, 8, SettingsOptionType.SkipEdit),
        new TrackVersionModel(new List<string> { "extended play", "extended" }, TrackKeywords.ExtendedPlay, 9, SettingsOptionType.SkipEP),
        new TrackVersionModel(new List<string> { "mixcut", "mix cut" }, TrackKeywords.MixCut, 10, SettingsOptionType.SkipMixCut),
        new TrackVersionModel(new List<string> { "karaoke" }, TrackKeywords.Karaoke, 11, SettingsOptionType.SkipKaraoke),
        new TrackVersionModel(new List<string> { "12 inch", "12", "twelve inch" }, TrackKeywords.TwelveInchVersions, 12, SettingsOptionType.SkipTwelveInchVersions),
        new TrackVersionModel(new List<string> { "bonus track" }, TrackKeywords.BonusTrackVersion, 13),
        new TrackVersionModel(new List<string> { "alternate version", "alternate" }, TrackKeywords.AlternateVersion, 14),
        new TrackVersionModel(new List<string> { "freestyle" }, TrackKeywords.FreeStyleVersion, 15),
        new TrackVersionModel(new List<string> { "collection" }, TrackKeywords.CollectionVersion, 16),
    };

    /// <summary>
    /// Score for a track with no version flags. It equals the Explicit row's priority, so a track
    /// flagged Explicit alone also scores 0.
    /// </summary>
    private static readonly int NoneVersionPriority = 0;
    /// <summary>
    /// Holds the largest priority in the table, 16, which GetSortPriority adds once for every
    /// matched version after the first.
    /// </summary>
    private static readonly int MinPriority = TrackVersions.Select(t => t.Priority).Max();

    public SortPriorityHelper(ISettingsReader settingsProvider)
    {
        _settingsProvider = settingsProvider;
    }

    /// <summary>
    /// Each row's keywords go to ReplaceWords when its option counts as required and to DeleteWords
    /// otherwise. The settings are awaited one row at a time, in table order.
    /// </summary>
    public async Task<DeleteWordsModel> GetInappropriateWords()
    {
        var result = new DeleteWordsModel();

        foreach (var trackVersion in TrackVersions)
        {
            var keywords = trackVersion.Keywords.ToArray();

            result.AddWords(
                await IsSettingOptionRequiredAsync(trackVersion.OptionType),
                keywords);
        }

        return result;
    }

    /// <summary>
    /// Rows with no option always count as required. For TransferOnlyCleanVersions,
    /// SkipTwelveInchVersions and SkipKaraoke the setting is inverted, so turning one on sends its
    /// keywords to DeleteWords. Every other option passes through unchanged.
    /// </summary>
    private async Task<bool> IsSettingOptionRequiredAsync(SettingsOptionType optionType)
    {
        if (optionType == SettingsOptionType.None)
        {
            return true;
        }

        if (optionType == SettingsOptionType.TransferOnlyCleanVersions ||
            optionType == SettingsOptionType.SkipTwelveInchVersions ||
            optionType == SettingsOptionType.SkipKaraoke)
        {
            return !await _settingsProvider.IsSettingOptionRequiredAsync(optionType);
        }

        return await _settingsProvider.IsSettingOptionRequiredAsync(optionType);
    }

    /// <summary>
    /// Removes every case-insensitive substring match of each keyword and trims the string after
    /// each keyword, so the leftover spaces at the ends do not build up.
    /// </summary>
    private static string RemoveKeywords(string cleanProperty, HashSet<string> keywords)
    {
        foreach (var keyword in keywords)
        {
            cleanProperty = cleanProperty.Replace(keyword, string.Empty, System.StringComparison.OrdinalIgnoreCase).Trim();
        }

        return cleanProperty;
    }

    /// <summary>
    /// Example: Remix|Live matches priorities 2 and 4, giving (2-1)*16 + 6 = 22. Collection alone
    /// gives 16. Any two versions give at least 16 + 0 + 1 = 17, which is above every single
    /// version.
    /// </summary>
    public int GetSortPriority(TrackKeywords trackVersion)
    {
        if (trackVersion == TrackKeywords.None)
        {
            return NoneVersionPriority;
        }

        // Collects the priority of each table row whose flag shares at least one bit with the
        // argument.
        var count = TrackVersions
            .Where(t => (t.TrackVersion & trackVersion) != 0)
            .Select(t => t.Priority)
            .ToList();

        // If a non-None value matches no row, the list is empty and the result is (0-1)*16 + 0 =
        // -16.
        return ((count.Count - 1) * MinPriority) + count.Sum();
    }

    /// <summary>
    /// ORs in the flag of every row with a matching keyword. Flags already set on the track are
    /// kept, never cleared.
    /// </summary>
    private static void SetTrackVersion(ITrack track)
    {
        var correctTrackVersions = TrackVersions
            .Where(trackVersion => IsSuitableItem(track, trackVersion.Keywords));

        foreach (var trackVersion in correctTrackVersions)
        {
            track.TrackVersion |= trackVersion.TrackVersion;
            // Adds all of the row's keywords, not only the one found, so RemoveKeywords later
            // strips every spelling of that version.
            trackVersion.Keywords.ForEach(k => track.VersionKeywords.Add(k));
        }
    }

    /// <summary>
    /// The version detection must run first, because RemoveKeywords reads the VersionKeywords it
    /// fills.
    /// </summary>
    public static void SetTrackCleanTitleAndAlbum(ITrack track, string cleanTitle, string cleanAlbum)
    {
        SetTrackVersion(track);
        track.CleanAlbum = RemoveKeywords(cleanAlbum, track.VersionKeywords);
        track.CleanTitle = RemoveKeywords(cleanTitle, track.VersionKeywords);
    }
    
    /// <summary>
    /// Cleans the track's own raw title and album.
    /// </summary>
    public static void SetTrackCleanTitleAndAlbum(ITrack track)
    {
        SetTrackCleanTitleAndAlbum(track, track.Title, track.Album);
    }

    /// <summary>
    /// Lowercases the album (null becomes empty) and the title, then tests for a plain substring
    /// match. The keyword "12" therefore matches "Track 12", and "live" matches "Oliver".
    /// </summary>
    internal static bool IsSuitableItem(ITrack item, IEnumerable<string> keywords)
    {
        return keywords
            .Any(k => (item.Album ?? string.Empty).ToLowerInvariant().Contains(k) || 
                      item.Title.ToLowerInvariant().Contains(k));
    }
}
