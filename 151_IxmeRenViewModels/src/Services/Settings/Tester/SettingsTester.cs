/*
 * Builds a fixed test track and two groups of found tracks, each labelled with a localized
 * conversion text, and runs each group through one TrackSorter made from the given settings and
 * preset. Tracks the sorter keeps are gathered in group order. Every found track becomes a row
 * whose title, artist and album cells are green when they equal the test track's, and whose last
 * cell is green when kept. LastfmPrefix gets the whole comparison tree, and SelectedResult gets
 * the first kept track, or a not-found result when none is kept.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Avalonia.Media;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Settings.ViewModelElements.Settings;
using IxmeRen.Shared.SearchEngine;
using IxmeRen.Shared.SearchEngine.Helpers;
using IxmeRen.Shared.SearchEngine.SearchResults;
using IxmeRen.Shared.Settings.Interfaces;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.Shared.SharedAbstractions.Models;
using IxmeRen.ViewModels.ViewModels;

namespace IxmeRen.ViewModels.Services.Settings.Tester;

/// <summary>
/// The settings tester: a test track and the tracks that a search could find for it, sorted by the transfer's track
/// sorter with the user's settings and preset. Its pages show the result row (the match kept, each field in green
/// where it equals the test track's) and the test track with every found track, kept or dropped.
/// </summary>
public class SettingsTester : ViewModelBase
{
    private static readonly IBrush Same = Brushes.Green;
    private static readonly IBrush Other = Brushes.Red;
    private SettingsTestResult _selectedResult;
    private ComparingTestTrackItem _lastfmPrefix;

    public SettingsTestResult SelectedResult
    {
        get => _selectedResult;
        set => SetProperty(ref _selectedResult, value);
    }

    /// <summary>
    /// The test track that SettingsTesterTrackPage compares: its own row and the tracks compared with it.
    /// </summary>
    public ComparingTestTrackItem LastfmPrefix
    {
        get => _lastfmPrefix;
        set => SetProperty(ref _lastfmPrefix, value);
    }

    public async Task RunTestAsync(ISettingsReader settings, ITransferPresetProvider preset)
    {
        // Only the test track has a duration. Found tracks keep the empty default, and the test's
        // duration fills the last column of its own row.
        var test = Song("Bohemian Rhapsody", "Queen", "A Night at the Opera", "5:55");
        var searches = new (string Converting, Track[] Found)[]
        {
            (LocalizationProvider.Localization.Tester.ByTitleAndArtist, new[]
            {
                Song("Bohemian Rhapsody", "Queen", "A Night at the Opera"),
                Song("Bohemian Rhapsody - Remastered 2011", "Queen", "A Night at the Opera (2011 Remaster)"),
                Song("Bohemian Rhapsody (Live Aid)", "Queen", "Live Aid"),
                Song("Bohemian Rapsody", "Queen", "Greatest Hits")
            }),
            (LocalizationProvider.Localization.Tester.ByTitle, new[]
            {
                Song("Bohemian Rhapsody (Karaoke Version)", "Karaoke Hits", "Karaoke Classics"),
                Song("Bohemian Rhapsody", "Panic! At The Disco", "Suicide Squad")
            })
        };

        // One sorter serves both groups, so each group is judged by the same settings and preset.
        var sorter = new TrackSorter(settings, new SorterHelper(), preset, new SortPriorityHelper(settings));
        var item = new ComparingTestTrackItem { Path = Row(test, test.Duration) };
        var kept = new List<ITrack>();
        foreach (var (converting, found) in searches)
        {
            // Each group is sorted on its own. ResultItems holds the tracks this group keeps.
            var result = await sorter.DeleteNotValidTracksAsync(new TrackSearchResult(test, found.Cast<ITrack>().ToList()), CancellationToken.None);
            // Kept tracks of the first group come before those of the second, so the match picked
            // below prefers the title-and-artist search.
            kept.AddRange(result.ResultItems);
            var group = new ComparingTestTrackItem { ConvertingText = converting };
            foreach (var track in found)
            {
                // A found track counts as kept when ResultItems contains it.
                var isKept = result.ResultItems.Contains(track);
                group.ComparingTestTrackItems.Add(new ComparingTestTrackItem
                {
                    Path = Row(track, isKept ? LocalizationProvider.Localization.Tester.Kept : LocalizationProvider.Localization.Tester.Dropped),
                    RowColor_First = Color(track.Title, test.Title),
                    RowColor_Third = Color(track.Artist, test.Artist),
                    RowColor_Fifth = Color(track.Album, test.Album),
                    RowColor_Seventh = isKept ? Same : Other
                });
            }

            item.ComparingTestTrackItems.Add(group);
        }

        // This is set only after both groups are filled, so the track page gets the finished tree
        // in one change.
        LastfmPrefix = item;
        var match = kept.FirstOrDefault();
        // With no match, each field is null. Color(null, test.Title) is then red, because the
        // test's fields are never null.
        SelectedResult = new SettingsTestResult
        {
            Caption = test.Title,
            UserName = match?.Title,
            UserNameColor = Color(match?.Title, test.Title),
            ServerName = match?.Artist,
            ServerColor = Color(match?.Artist, test.Artist),
            Data = match?.Album,
            DataColor = Color(match?.Album, test.Album),
            Status = match != null ? LocalizationProvider.Localization.Tester.Kept : LocalizationProvider.Localization.NotFound,
            MainColor = match != null ? Same : Other
        };
    }

    /// <summary>
    /// The track's clean title and album are set here, before any sorter sees the track.
    /// </summary>
    private static Track Song(string title, string artist, string album, string duration = "")
    {
        var track = new Track { Title = title, Artist = artist, Album = album, Duration = duration };
        SortPriorityHelper.SetTrackCleanTitleAndAlbum(track);
        return track;
    }

    /// <summary>
    /// The last column holds the duration for the test track and Kept or Dropped for a found one.
    /// </summary>
    private static TestTrackRow Row(ITrack track, string last) => new()
    {
        RowPath_First = track.Title, RowPath_Third = track.Artist, RowPath_Fifth = track.Album, RowPath_Seventh = last
    };

    /// <summary>
    /// The comparison is exact, with no trimming or case folding. For example, "Bohemian Rapsody"
    /// against "Bohemian Rhapsody" gives red.
    /// </summary>
    private static IBrush Color(string value, string test) => value == test ? Same : Other;
}
