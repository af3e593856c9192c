/*
 * Finds catalog matches for one track by running a fixed chain of fallback searches.
 * TrackSearchAsync checks the input and then passes one ISearchResult through the stages in order:
 * default search, word-removal retry, regex stripping, feat removal, non-Latin search and machine
 * translation. Each stage after the default one does nothing unless the result so far is still
 * empty and its setting is enabled, so the first stage that finds matches decides the outcome.
 * Every search's candidates are filtered by Sorter.DeleteNotValidTracksAsync before the next stage
 * checks the count. Any exception in the chain is logged and an empty result is returned.
 */
using System.Threading;
using System.Text.Json;
using System.Text.RegularExpressions;
using IxmeRen.Shared.SearchEngine.Enums;
using IxmeRen.Shared.SearchEngine.Helpers;
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.SearchEngine.SearchResults;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.Sentry.Interfaces;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.Settings.Interfaces;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.Shared.SharedAbstractions.Models;

namespace IxmeRen.Shared.SearchEngine;

public class TrackSearchAlgorithm : SearchAlgorithmBase<ITrackSearcher, ITrack>
{
    #region Classes variables
    
    /// <summary>
    /// Maps each skip setting to the exact fragments that the auto-retry stage removes. Inside each
    /// array the listed order is the order the fragments are tried, and Replace matches plain
    /// substrings. For example, "Song (Edit)" already contains "Edit", so the first attempt
    /// searches "Song ()".
    /// </summary>
    private static readonly Dictionary<SettingsOptionType, string[]> RemoveableWords = new Dictionary<SettingsOptionType, string[]>
    {
        {
            SettingsOptionType.SkipEdit, new[] { "Edit", "(Edit)", "-Edit", "- Edit" }
        },
        {
            SettingsOptionType.SkipEP, new[] { "EP", "(EP)", "-EP", "- EP" }
        },
        {
            SettingsOptionType.SkipMixCut, new[] { "Mix Cut", "(Mix Cut)", "-Mix Cut", "- Mix Cut" }
        },
        {
            SettingsOptionType.SkipHQ, new[] { "HQ", "[HQ]", "(HQ)", "-HQ", "- HQ" }
        },
    };

    #endregion

    #region Properties

    private readonly INonLatinSearchHelper _nonLatinSearchHelper;
    
    /// <summary>
    /// Built once in the constructor and shared by every stage to drop invalid candidates from each
    /// search.
    /// </summary>
    public readonly TrackSorter Sorter;

    #endregion

    #region Constructors & Destructors

    public TrackSearchAlgorithm(ITrackSearcher trackSearcher,
        ISettingsReader settingsProvider,
        ITransferPresetProvider transferPresetProvider,
        ISorterHelper sorterHelper,
        INonLatinSearchHelper nonLatinSearchHelper,
        SortPriorityHelper sortPriorityHelper,
        IIxmeRenLogger logger)
        : base(trackSearcher, settingsProvider, logger)
    {
        _nonLatinSearchHelper = nonLatinSearchHelper;
        Sorter = new TrackSorter(settingsProvider, sorterHelper, transferPresetProvider, sortPriorityHelper);
    }

    #endregion

    #region Public methods

    public async Task<ISearchResult<ITrack>> TrackSearchAsync(ITrack track, CancellationToken token)
    {
        // An empty normalized title always rejects the track. An empty artist rejects it only when
        // TransferIfArtistEmpty is off, and that setting is only queried when the artist is empty,
        // because of short-circuiting. A rejected track skips all searching and gets the empty
        // result at the end of the method.
        if (track != null 
            && !string.IsNullOrEmpty(StringNormalization.Normalize(track.Title))
            && 
            (!string.IsNullOrEmpty(StringNormalization.Normalize(track.Artist))
            || await SettingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.TransferIfArtistEmpty)))
        {
            // Declared outside the try so the catch block can serialize whatever partial result
            // the chain had reached.
            ISearchResult<ITrack>? searchResult = null;
            try
            {
                SortPriorityHelper.SetTrackCleanTitleAndAlbum(track);
                
                // A cancellation thrown here or later in the chain is caught by the general
                // handler below. The caller does not see a cancellation exception; it gets an
                // empty result instead.
                token.ThrowIfCancellationRequested();
                searchResult = await DefaultTrackSearchAsync(track, token).ConfigureAwait(false);

                // The order matters because each stage returns its input untouched once the input
                // has items, so cheaper or closer variations get the first chance to match.
                searchResult = await AutoRetryTrackSearchAsync(searchResult, token).ConfigureAwait(false);
                searchResult = await AdvancedTrackSearchAsync(searchResult, token).ConfigureAwait(false);
                searchResult = await NoFeatFindOriginalTrackSearchAsync(searchResult, token).ConfigureAwait(false);
                searchResult = await AdvancedTrackSearchForNonLatinSongsAsync(searchResult, token).ConfigureAwait(false);
                searchResult = await TranslateAndSearchAsync(searchResult, token).ConfigureAwait(false);

                return searchResult;
            }
            catch (Exception e)
            {
                // searchResult is still null if the default search itself threw, and the
                // serializer then logs "null".
                Logger.LogException(e, JsonSerializer.Serialize(searchResult));
            }
        }
        
        // Reached both for rejected input and after a logged failure. The result is built from the
        // track alone, with no search items.
        return new TrackSearchResult(track);
    }

    /// <summary>
    /// Searches with the track exactly as given and filters with SortTracksExtension.None; this is
    /// the baseline that every later fallback compares against.
    /// </summary>
    public async Task<ISearchResult<ITrack>> DefaultTrackSearchAsync(ITrack track, CancellationToken token)
    {
        var result = await Searcher.SearchMusicItemAsync(track, token).ConfigureAwait(false);
        
        var searchResult = new TrackSearchResult(track, result.ToList());
        
        return await Sorter.DeleteNotValidTracksAsync(searchResult, token, SortTracksExtension.None).ConfigureAwait(false);
    }

    #endregion

    #region Private methods
    /// <summary>
    /// Tries the enabled removable words one at a time. The loop stops at the first word whose
    /// filtered search returns items. If every word fails, the last word's empty result is
    /// returned. If no words are enabled, the input comes back unchanged.
    /// </summary>
    private async Task<ISearchResult<ITrack>> AutoRetryTrackSearchAsync(ISearchResult<ITrack> searchResult, CancellationToken token)
    {
        if (searchResult.ResultItems.Count == 0
            && await SettingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.AutoRetry))
        {
            var track = searchResult.OriginalSearchItem;
            var words = await GetDeleteWords();
            foreach (var word in words)
            {
                // Each attempt starts from the original track, so removals never build up across
                // words.
                searchResult = await WordReplaceSearchAsync(track, word, token).ConfigureAwait(false);
                searchResult = await Sorter.DeleteNotValidTracksAsync(searchResult, token, SortTracksExtension.None).ConfigureAwait(false);
                    
                if (searchResult.ResultItems.Count > 0) break;
            }
        }

        return searchResult;
    }

    /// <summary>
    /// Applies progressively rougher cuts to the title and artist, each running only while the
    /// result is still empty. Every cut starts again from the original track, so patterns never
    /// stack.
    /// </summary>
    private async Task<ISearchResult<ITrack>> AdvancedTrackSearchAsync(ISearchResult<ITrack> searchResult,
        CancellationToken token)
    {
        if (searchResult.ResultItems.Count == 0
            && await SettingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.AdvancedSearch))
        {
            var track = searchResult.OriginalSearchItem;
            
            // Keeps only Latin and Cyrillic letters, digits, underscore and whitespace. For
            // example, "Don't Stop!" is searched as "Dont Stop".
            searchResult = await TrackSearchWithDeletionAsync(searchResult, @"[^a-zA-Zа-яА-Я0-9_іІїЇґҐєЄёЁ\s]", token)
                .ConfigureAwait(false);
            
            // Each of these patterns cuts from the first occurrence of its character to the end of
            // the field. For example, "Title - Remix" becomes "Title ".
            searchResult = await TrackSearchWithDeletionAsync(searchResult, @"-.+", token).ConfigureAwait(false);
            searchResult = await TrackSearchWithDeletionAsync(searchResult, @"&.+", token).ConfigureAwait(false);
            searchResult = await TrackSearchWithDeletionAsync(searchResult, @"\|.+", token).ConfigureAwait(false);
            searchResult = await TrackSearchWithDeletionAsync(searchResult, @",.+", token).ConfigureAwait(false);
            
            // Used only for an unclosed parenthesis, when the full name has no ")" anywhere. For
            // example, "Song (Live" is searched as "Song ".
            if (searchResult.ResultItems.Count == 0 && !track.FullName.Contains(")"))
            {
                searchResult = await RegexReplaceTrackSearchAsync(track, @"\(.+", token).ConfigureAwait(false);
                searchResult = await Sorter.DeleteNotValidTracksAsync(searchResult, token, SortTracksExtension.None).ConfigureAwait(false);
            }
            
            // The last fallback searches by title alone, with no artist or album. The filtered
            // result is still keyed to the original track.
            if (searchResult.ResultItems.Count == 0)
            {
                var result = await Searcher.SearchMusicItemAsync(
                    new Track() { Title = track.Title }, token).ConfigureAwait(false);
                    
                searchResult = new TrackSearchResult(track, result.ToList());
                    
                searchResult = await Sorter.DeleteNotValidTracksAsync(searchResult, token, SortTracksExtension.None).ConfigureAwait(false);
            }
        }

        return searchResult;
    }

    /// <summary>
    /// Transliteration runs only when the title or the artist contains non-ASCII characters. After
    /// that, the helper is always called inside this branch, even if transliteration already found
    /// matches.
    /// </summary>
    private async Task<ISearchResult<ITrack>> AdvancedTrackSearchForNonLatinSongsAsync(ISearchResult<ITrack> searchResult,
        CancellationToken token)
    {
        if (searchResult.ResultItems.Count == 0
            && await SettingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.AdvancedSearchNonLatinSongs))
        {
            var track = searchResult.OriginalSearchItem;
            
            if (searchResult.ResultItems.Count == 0
                && (!Transliteration.IsAscii(track.Title) || !Transliteration.IsAscii(track.Artist)))
            {
                var result = await Searcher.SearchMusicItemAsync(
                    new Track() { Title = Transliteration.Transliterate(track.Title), Artist = Transliteration.Transliterate(track.Artist) }, token).ConfigureAwait(false);
                    
                searchResult = new TrackSearchResult(track, result.ToList());
                    
                searchResult = await Sorter.DeleteNotValidTracksAsync(searchResult, token, SortTracksExtension.None).ConfigureAwait(false);
            }
            
            // Passes this algorithm instance along with the current result and the token.
            searchResult = await _nonLatinSearchHelper.SearchTrackAsync(searchResult, this, token)
                .ConfigureAwait(false);
        }
        
        return searchResult;
    }

    /// <summary>
    /// The pattern is case-sensitive: it matches "feat" or "Feat" but not "FEAT". It removes
    /// everything from the match to the end of both the title and the artist. For example, "Song
    /// feat. X" is searched as "Song ".
    /// </summary>
    private async Task<ISearchResult<ITrack>> NoFeatFindOriginalTrackSearchAsync(ISearchResult<ITrack> searchResult,
        CancellationToken token)
    {
        if (searchResult.ResultItems.Count == 0
            && await
                SettingsProvider
                    .IsSettingOptionRequiredAsync(SettingsOptionType.NoFeatFindOriginal))
        {
            var track = searchResult.OriginalSearchItem;
            searchResult = await RegexReplaceTrackSearchAsync(track, @"feat.+|Feat.+", token).ConfigureAwait(false);
            searchResult = await Sorter.DeleteNotValidTracksAsync(searchResult, token, SortTracksExtension.None).ConfigureAwait(false);
        }
        
        return searchResult;
    }

    /// <summary>
    /// Does nothing when the result already has items. Otherwise it always rebuilds the search from
    /// OriginalSearchItem, so earlier deletions are discarded.
    /// </summary>
    private async Task<ISearchResult<ITrack>> TrackSearchWithDeletionAsync(ISearchResult<ITrack> searchResult,
        string regexConstant, CancellationToken token)
    {
        if (searchResult.ResultItems.Count == 0)
        {
            searchResult = await RegexReplaceTrackSearchAsync(searchResult.OriginalSearchItem, regexConstant, token)
                .ConfigureAwait(false);
            
            return await Sorter.DeleteNotValidTracksAsync(searchResult, token, SortTracksExtension.None)
                .ConfigureAwait(false);
        }

        return searchResult;
    }

    /// <summary>
    /// Removes the word from the title when the title contains it, and otherwise from the artist,
    /// so at most one field changes and Replace drops every occurrence. If neither field contains
    /// the word, or removal leaves an empty string (a title of just "EP"), no search runs and the
    /// result is empty. The prepared track carries no album.
    /// </summary>
    private async Task<ISearchResult<ITrack>> WordReplaceSearchAsync(ITrack track, string word,
        CancellationToken token)
    {
        IList<ITrack>? result = null;
        var replacedWord = string.Empty;
        var preparedTrack = new Track();
        
        if (track.Title.Contains(word))
        {
            replacedWord = track.Title.Replace(word, string.Empty);

            preparedTrack.Title = replacedWord;
            preparedTrack.Artist = track.Artist;
        }
        else if (track.Artist.Contains(word))
        {
            replacedWord = track.Artist.Replace(word, string.Empty);

            preparedTrack.Title = track.Title;
            preparedTrack.Artist = replacedWord;
        }

        if (!string.IsNullOrEmpty(replacedWord))
        {
            token.ThrowIfCancellationRequested();
            result = (await Searcher.SearchMusicItemAsync(preparedTrack, token).ConfigureAwait(false))?.ToList();
        }

        return new TrackSearchResult(track, result ?? new List<ITrack>());
    }

    /// <summary>
    /// Queries the settings once per map entry, in sequence, and concatenates the fragment arrays
    /// of the enabled entries, keeping each array's order.
    /// </summary>
    private async Task<IList<string>> GetDeleteWords()
    {
        var result = new List<string>();
        foreach (var setting in RemoveableWords)
        {
            if (await SettingsProvider.IsSettingOptionRequiredAsync(setting.Key))
            {
                result.AddRange(setting.Value);
            }
        }

        return result;
    }


    #endregion

    #region Service methods

    /// <summary>
    /// Builds a new track holding only the pattern-stripped title, the stripped artist and the
    /// unchanged album; no other fields are copied. An empty title returns an empty result without
    /// searching.
    /// </summary>
    private async Task<ISearchResult<ITrack>> RegexReplaceTrackSearchAsync(ITrack track, string regex, CancellationToken token)
    {
        if (string.IsNullOrEmpty(track.Title))
        {
            return new TrackSearchResult(track);
        }

        var preparedTrack = new Track
        {
            Title = Regex.Replace(track.Title, regex, string.Empty)
        };
        
        if (!string.IsNullOrEmpty(track.Album))
        {
            preparedTrack.Album = track.Album;
        }
        
        if (!string.IsNullOrEmpty(track.Artist))
        {
            preparedTrack.Artist = Regex.Replace(track.Artist, regex, string.Empty);
        }

        // A search only runs when the pattern actually changed the title or the artist; both
        // unchanged, or nothing left to search, gives an empty result.
        if (string.IsNullOrWhiteSpace(preparedTrack.Title + track.Artist) ||
            (preparedTrack.Title.Equals(track.Title) && (preparedTrack.Artist ?? string.Empty) == (track.Artist ?? string.Empty)))
        {
            return new TrackSearchResult(track);
        }
        
        List<ITrack>? result = null;
        
        try
        {
            token.ThrowIfCancellationRequested();
            var resultSearch = await Searcher.SearchMusicItemAsync(preparedTrack, token)
                .ConfigureAwait(false);

            result = resultSearch.ToList();
        }
        catch (OperationCanceledException e)
        {
            Logger.LogInfo(e.Message);
        }
        catch (Exception e)
        {
            // Any other search failure is also swallowed, and the stage yields an empty result
            // instead of aborting the chain.
            Logger.LogException(e, "");
        }

        return new TrackSearchResult(track, result ?? new List<ITrack>());
    }
    
    /// <summary>
    /// Runs only when MachineTranslation is enabled, the result is still empty, and the title or
    /// the artist is non-ASCII. If no field changes after translation, the input is returned as it
    /// was. Otherwise three searches run in order: all fields translated, then the original artist
    /// with the translated title and album, then the original title with the translated artist and
    /// album.
    /// </summary>
    private async Task<ISearchResult<ITrack>> TranslateAndSearchAsync(ISearchResult<ITrack> searchResult, CancellationToken token)
    {
        if (!await SettingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.MachineTranslation)
            || searchResult.ResultItems.Count > 0)
        {
            return searchResult;
        }
        
        var track = searchResult.OriginalSearchItem;
        
        // Check if title or artist needs translation (has non-ASCII characters)
        if (Transliteration.IsAscii(track.Title) 
            && Transliteration.IsAscii(track.Artist))
        {
            return searchResult;
        }
        
        try
        {
            // Translate each field
            var translatedTitle = await TranslateHelper.TranslateIfNeededAsync(track.Title, token);
            var translatedArtist = await TranslateHelper.TranslateIfNeededAsync(track.Artist, token);
            var translatedAlbum = await TranslateHelper.TranslateIfNeededAsync(track.Album, token);
            
            // Check if anything was actually translated
            if (!TranslateHelper.IsChanged(translatedTitle, track.Title) 
                && !TranslateHelper.IsChanged(translatedArtist, track.Artist)
                && !TranslateHelper.IsChanged(translatedAlbum, track.Album))
            {
                return searchResult;
            }
            
            // Try searching with translated metadata
            var translatedTrack = CreateTranslatedTrack(track, translatedTitle, translatedArtist, translatedAlbum);
            // A successful result from these attempts is keyed to the translated track, not the
            // original, because SearchWithTrackAsync wraps the track it was given.
            var result = await SearchWithTrackAsync(translatedTrack, token);
            
            if (result.ResultItems.Count > 0)
            {
                return result;
            }
            
            // Try with only title and album translated (keep artist as is)
            result = await SearchWithTrackAsync(CreateTranslatedTrack(track, translatedTitle, track.Artist, translatedAlbum), token);
            if (result.ResultItems.Count > 0)
            {
                return result;
            }
            
            // Try with only artist and album translated (keep title as is)
            result = await SearchWithTrackAsync(CreateTranslatedTrack(track, track.Title, translatedArtist, translatedAlbum), token);
            if (result.ResultItems.Count > 0)
            {
                return result;
            }
            
            // All three attempts came back empty, so the earlier empty result is returned rather
            // than the last attempt's.
            return searchResult;
        }
        catch (Exception e)
        {
            // Translation or search errors, including cancellation, fall back to the untranslated
            // result.
            Logger.LogException(e, $"Translation failed for: {track.FullName}");
            return searchResult;
        }
    }
    
    /// <summary>
    /// Copies Duration, ISRC and TrackPriority from the source alongside the supplied text fields;
    /// no other source fields are carried over.
    /// </summary>
    private Track CreateTranslatedTrack(ITrack source, string title, string artist, string album)
    {
        return new Track
        {
            Title = title,
            Artist = artist,
            Album = album,
            Duration = source.Duration,
            ISRC = source.ISRC,
            TrackPriority = source.TrackPriority
        };
    }
    
    /// <summary>
    /// Unlike the other stages, this one filters with SortTracksExtension.MinimizeAccuracy. The
    /// result is keyed to the track passed in.
    /// </summary>
    private async Task<ISearchResult<ITrack>> SearchWithTrackAsync(Track track, CancellationToken token)
    {
        var result = await Searcher.SearchMusicItemAsync(track, token).ConfigureAwait(false);
        var searchResult = new TrackSearchResult(track, result.ToList());
        return await Sorter.DeleteNotValidTracksAsync(searchResult, token, SortTracksExtension.MinimizeAccuracy).ConfigureAwait(false);
    }

    #endregion

}
