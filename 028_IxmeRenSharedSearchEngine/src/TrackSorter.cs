/*
 * Narrows a track search result to candidates that plausibly match the searched track, then orders
 * what is left. Seven settings are read into a TrackDeleteOptions, which goes to the sorter helper
 * before any item is examined. Items are checked from last to first, so removing one leaves the
 * indices still to visit unchanged. ISRC matches survive every later check. The remaining items go
 * through either the broad-preset delete predicates and keyword removal, or strict title, artist
 * and album equality. The survivors are sorted with ISRC matches first and fuzzy similarity scores
 * as tie-breakers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Shared.SearchEngine.Enums;
using IxmeRen.Shared.SearchEngine.Helpers;
using IxmeRen.Shared.SearchEngine.Helpers;
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.Settings.Interfaces;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.Shared.Settings.TransferPresets;
using IxmeRen.Shared.SearchEngine.Models;
using System.Threading;


namespace IxmeRen.Shared.SearchEngine;


public class TrackSorter : SorterBase
{
    private readonly ISettingsReader _settingsProvider;
    private readonly ISorterHelper _sorterHelper;
    private readonly SortPriorityHelper _sortPriorityHelper;
    /// <summary>
    /// An item is deleted when any one of these rules holds. They reject a duration ratio under 0.9
    /// when duration checking is requested, and an empty result or mask title. They also reject an
    /// empty artist unless empty artists may transfer. Titles, artists and albums are rejected only
    /// when their skip setting is on and every listed equality, prefix or containment test fails.
    /// </summary>
    private static readonly IList<Predicate<TrackDeletePredicateModel>> TrackDeletePredicates = new List<Predicate<TrackDeletePredicateModel>>()
    {
        model => model.NormalizedTrack.SortExtension.HasFlag(SortTracksExtension.CheckDuration) && StringSimilarity.CalculateDurationValue(model.NormalizedTrack.SearchResultItem.Duration, model.NormalizedTrack.OriginalItem.Duration) < 0.9m,
        model => string.IsNullOrEmpty(model.NormalizedTrack.ResultTitle.ToString()) || string.IsNullOrEmpty(model.NormalizedTrack.MaskTitle.ToString()),
        model => !model.Options.TransferIfArtistEmpty && (string.IsNullOrEmpty(model.NormalizedTrack.ResultArtist.ToString()) || string.IsNullOrEmpty(model.NormalizedTrack.MaskArtist.ToString())),
        model => model.Options.SkipNotMatchedTracks && !IsSentencesEqual(model.NormalizedTrack.ResultTitle, model.NormalizedTrack.MaskTitle, model.TransferAccuracy) && !IsSentencesStartsWith(model.NormalizedTrack.ResultTitle, model.NormalizedTrack.MaskTitle) && !MusicItemsEquality.IsTracksEqualByTitle(model.NormalizedTrack.SearchResultItem, model.NormalizedTrack.OriginalItem),
        model => model.Options.SkipNotMatchedArtists && !IsSentencesEqual(model.NormalizedTrack.ResultArtist, model.NormalizedTrack.MaskArtist, model.TransferAccuracy) && !IsSentencesContains(model.NormalizedTrack.ResultArtist, model.NormalizedTrack.MaskArtist) && !MusicItemsEquality.IsTracksEqualByArtists(model.NormalizedTrack.SearchResultItem, model.NormalizedTrack.OriginalItem),
        model => model.Options.SkipNotMatchedAlbums && !IsSentencesEqual(model.NormalizedTrack.ResultAlbum, model.NormalizedTrack.MaskAlbum, model.TransferAccuracy) && !IsSentencesContains(model.NormalizedTrack.ResultAlbum, model.NormalizedTrack.MaskAlbum)
    };
    
    public TrackSorter(ISettingsReader settingsProvider, ISorterHelper sorterHelper, ITransferPresetProvider transferPresetProvider, SortPriorityHelper sortPriorityHelper) : base(transferPresetProvider)
    {
        _settingsProvider = settingsProvider;
        _sorterHelper = sorterHelper;
        _sortPriorityHelper = sortPriorityHelper;
    }

    public async Task<ISearchResult<ITrack>> DeleteNotValidTracksAsync(ISearchResult<ITrack> trackSearchResult, CancellationToken token, SortTracksExtension sortExtension = SortTracksExtension.None)
    {
        token.ThrowIfCancellationRequested();
        if (trackSearchResult.ResultItems.Count == 0)
        {
            return trackSearchResult;
        }
        
        // Because && short-circuits, the album and artist settings are not read when the sort
        // extension says to ignore them, and those options stay false.
        TrackDeleteOptions options = new()
        {
            SkipNotMatchedAlbums = !sortExtension.HasFlag(SortTracksExtension.IngoreAlbums)
                                   && await _settingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.SkipNotMatchedAlbums),
            SkipNotMatchedArtists = !sortExtension.HasFlag(SortTracksExtension.IngoreArtist)
                                    && await _settingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.SkipNotMatchedArtists),
            SkipNotMatchedTracks = await _settingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.SkipNotMatchedTracks),
            SkipNotMatchedIsrcTracks = await _settingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.SkipNotMatchedIsrcTracks),
            TransferIfArtistEmpty = await _settingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.TransferIfArtistEmpty),
            TransferOnlyExplicit = await _settingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.TransferOnlyExplicitVersions),
            TransferOnlyClean = await _settingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.TransferOnlyCleanVersions),
        };
        
        await _sorterHelper.DecorateTrackDeleteOptions(options, sortExtension, token).ConfigureAwait(false);
        
        var originalSearchItem = trackSearchResult.OriginalSearchItem;
        var wordsToRemove = await _sortPriorityHelper.GetInappropriateWords();
        
        for (int index = trackSearchResult.ResultItems.Count - 1; index >= 0; index--)
        {
            var item = trackSearchResult.ResultItems[index];
            
            SortPriorityHelper.SetTrackCleanTitleAndAlbum(item);
            
            // && binds tighter than ||, so explicit tracks go when only clean versions are wanted,
            // and non-explicit tracks go when only explicit ones are. This runs before the ISRC
            // check, so even an ISRC match can be removed here.
            if (options.TransferOnlyClean && item.IsExplicit || options.TransferOnlyExplicit && !item.IsExplicit)
            {
                trackSearchResult.ResultItems.Remove(item);
                continue;
            }
            
            // An ISRC match is kept as is and skips every text-based check below.
            if (originalSearchItem.IsrcEquals(item))
            {
                continue;
            }

            // Once ISRC matching is required, any track that reached this point lacks a matching
            // ISRC and is dropped.
            if (options.SkipNotMatchedIsrcTracks)
            {
                trackSearchResult.ResultItems.Remove(item);
                continue;
            }
            
            var normalizedTrackModel = new NormalizedTrackModel(originalSearchItem, item, sortExtension);

            if (TransferPresetProvider.TransferPreset is BroadTransferPreset)
            {
                // The MinimizeAccuracy flag replaces the preset's accuracy with a fixed, lenient
                // 25.
                uint transferAccuracy = sortExtension.HasFlag(SortTracksExtension.MinimizeAccuracy)
                    ? 25
                    : TransferPresetProvider.TransferPreset.TransferAccuracy;

                var deleteModel = new TrackDeletePredicateModel(options, normalizedTrackModel, transferAccuracy);

                if (TrackDeletePredicates.Any(x => x(deleteModel)))
                {
                    trackSearchResult.ResultItems.Remove(item);
                    continue;
                }

                // Version keywords are checked only for items the predicates kept.
                foreach (var keywordInLowerCase in wordsToRemove.DeleteWords)
                {
                    RemoveByKeywordInFoundTrack(trackSearchResult, item, keywordInLowerCase);
                }

                foreach (var matchPiece in wordsToRemove.ReplaceWords)
                {
                    normalizedTrackModel.MaskTitle = normalizedTrackModel.MaskTitle.Replace(matchPiece, string.Empty);
                    normalizedTrackModel.ResultTitle = normalizedTrackModel.ResultTitle.Replace(matchPiece, string.Empty);
                }
            }
            else
            {
                // Non-broad presets require title and artist equality; with album checking on, the
                // cleaned albums must also match exactly.
                if (!MusicItemsEquality.IsTracksEqualByTitleAndArtists(normalizedTrackModel.SearchResultItem, normalizedTrackModel.OriginalItem) || 
                    options.SkipNotMatchedAlbums && !normalizedTrackModel.ResultAlbum.Equals(normalizedTrackModel.MaskAlbum))
                {
                    trackSearchResult.ResultItems.Remove(item);
                }
            }
        }

        // With album matching on, album similarity comes right after the ISRC key. Otherwise an
        // overall song-equality value takes that place. TrackPriority breaks any ties that remain.
        if (options.SkipNotMatchedAlbums)
        {
            // Scores use the raw Album, Artist and Title fields rather than the cleaned mask
            // values compared during filtering.
            trackSearchResult.ResultItems =
                trackSearchResult.ResultItems.OrderByDescending(x => originalSearchItem.IsrcEquals(x) ? 1 : 0)
                    .ThenByDescending(x => FuzzyStringSimilarity.CalculateCommonEqualValue(x.Album, originalSearchItem.Album))
                    .ThenByDescending(x => FuzzyStringSimilarity.CalculateCommonEqualValue(x.Artist, originalSearchItem.Artist))
                    .ThenByDescending(x => FuzzyStringSimilarity.CalculateCommonEqualValue(x.Title, originalSearchItem.Title))
                    .ThenByDescending(x => x.TrackPriority)
                    .ToList();
        }
        else
        {
            trackSearchResult.ResultItems = 
                trackSearchResult.ResultItems.OrderByDescending(x => originalSearchItem.IsrcEquals(x) ? 1 : 0)
                    .ThenByDescending(x => MusicItemsEquality.CalculateEqualValueBeetweenTwoSongs(x, originalSearchItem))
                    .ThenByDescending(x => FuzzyStringSimilarity.CalculateCommonEqualValue(x.Album, originalSearchItem.Album))
                    .ThenByDescending(x => FuzzyStringSimilarity.CalculateCommonEqualValue(x.Artist, originalSearchItem.Artist))
                    .ThenByDescending(x => FuzzyStringSimilarity.CalculateCommonEqualValue(x.Title, originalSearchItem.Title))
                    .ThenByDescending(x => x.TrackPriority)
                    .ToList();
        }
        
        return trackSearchResult;
    }
    
    private void RemoveByKeywordInFoundTrack(ISearchResult<ITrack> trackSearchResult, ITrack item, string keywordInLowerCase)
    {
        // A track is dropped only when its version keywords contain the word and its version
        // differs from the searched track's, so a version that was asked for is kept.
        if (item.VersionKeywords.Contains(keywordInLowerCase) && trackSearchResult.OriginalSearchItem.TrackVersion != item.TrackVersion)
        {
            trackSearchResult.ResultItems.Remove(item);
        }
    }
}
