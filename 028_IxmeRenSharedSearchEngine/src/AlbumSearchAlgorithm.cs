/*
 * Looks up albums through an album searcher and falls back to looser queries when the first query
 * returns nothing. AlbumSearchAsync runs a default title-plus-artist search and may stop there;
 * otherwise it chains fallbacks that each act only while the result is still empty. Those
 * fallbacks are regex-stripped variants, feature-removed titles and a title-only query. Every list
 * from the searcher passes through the shared AlbumSorter, which drops unmatched albums and ranks
 * the rest. Settings decide which fallbacks run.
 */
using System.Threading;
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.SearchEngine.SearchResults;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.Shared.Sentry.Interfaces;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.Settings.Interfaces;
using System.Text.RegularExpressions;

namespace IxmeRen.Shared.SearchEngine
{
	public class AlbumSearchAlgorithm
		: SearchAlgorithmBase<IAlbumSearcher, IAlbum>

	{
		/// <summary>
		/// Built once from the transfer preset provider, so every query of this instance is
		/// filtered and ranked under whatever preset is current when the sorter runs.
		/// </summary>
		private readonly AlbumSorter _sorter;

		public AlbumSearchAlgorithm(IAlbumSearcher albumSearcher,
									ISettingsReader settingsProvider,
									ITransferPresetProvider transferPresetProvider,
									IIxmeRenLogger logger)
			: base(albumSearcher, settingsProvider, logger)
		{
			_sorter = new AlbumSorter(transferPresetProvider);
		}

		/// <summary>
		/// Any exception, including cancellation, is logged and turned into an empty result, so
		/// callers never see a throw from here.
		/// </summary>
		public async Task<ISearchResult<IAlbum>> AlbumSearchAsync(IAlbum album, CancellationToken token)
		{
			// If both title and artist are blank, the joined text is only a space, and the
			// whitespace check below skips searching entirely.
			string albumNameWithArtist = StringNormalization.Normalize(album.Title + " " + album.Artist);

			if (!string.IsNullOrWhiteSpace(albumNameWithArtist))
				try
				{
					token.ThrowIfCancellationRequested();

					ISearchResult<IAlbum> searchResult = await DefaultAlbumSearchAsync(album, albumNameWithArtist, token).ConfigureAwait(continueOnCapturedContext: false);

					// Returns early only when the default search found albums and the settings do
					// not require the None option; otherwise the fallback chain runs even after a
					// hit.
					if (searchResult.ResultItems.Count != 0 && !await base.SettingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.None))
						return searchResult;

					// Order matters: each step passes a non-empty result straight through, so the
					// first fallback that finds albums wins and later ones do nothing.
					searchResult = await AdvancedAlbumSearchAsync(searchResult, token).ConfigureAwait(continueOnCapturedContext: false);
					searchResult = await NoFeatFindOriginalAlbumSearchAsync(searchResult, token).ConfigureAwait(continueOnCapturedContext: false);
					searchResult = await SearchAlbumWithoutArtistAsync(searchResult, token).ConfigureAwait(continueOnCapturedContext: false);

					return searchResult;
				}
				catch (Exception ex)
				{
					Logger.LogException(ex);
				}

			return new AlbumSearchResult(album); // Nothing is Found
		}

		/// <summary>
		/// Exceptions from the searcher or sorter are not caught here; when called from
		/// AlbumSearchAsync they reach its catch block.
		/// </summary>
		public async Task<ISearchResult<IAlbum>> DefaultAlbumSearchAsync(IAlbum album, string searchCriteria, CancellationToken token)
		{
			var originalAlbumSearchResult = new AlbumSearchResult(album, (await Searcher.SearchMusicItemAsync(searchCriteria, token).ConfigureAwait(continueOnCapturedContext: false)).ToList());

			return await _sorter.DeleteNotValidAlbumsAsync(originalAlbumSearchResult, token).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task<ISearchResult<IAlbum>> AdvancedAlbumSearchAsync(ISearchResult<IAlbum> searchResult, CancellationToken token)
		{
			if (searchResult.ResultItems.Count == 0 && await SettingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.AdvancedSearch))
			{
				// Each pattern is applied to the original raw title and artist, not cumulatively,
				// and only while the previous attempt found nothing. This first pattern removes
				// all punctuation, symbols and whitespace, so a title like "A B-C" becomes "ABC".
				searchResult = await RegexReplaceSearchAlbumsAsync(searchResult, @"[\p{P}\p{S}\s]", token).ConfigureAwait(continueOnCapturedContext: false);
				searchResult = await RegexReplaceSearchAlbumsAsync(searchResult, @"\(.+\)", token).ConfigureAwait(continueOnCapturedContext: false);
				searchResult = await RegexReplaceSearchAlbumsAsync(searchResult, @"\[.+\]", token).ConfigureAwait(continueOnCapturedContext: false);
				// The ".+" patterns are greedy and drop everything from the first matching
				// character to the end of the text.
				searchResult = await RegexReplaceSearchAlbumsAsync(searchResult, @"-.+", token).ConfigureAwait(continueOnCapturedContext: false);
				searchResult = await RegexReplaceSearchAlbumsAsync(searchResult, @"&.+", token).ConfigureAwait(continueOnCapturedContext: false);
				searchResult = await RegexReplaceSearchAlbumsAsync(searchResult, @"\|.+", token).ConfigureAwait(continueOnCapturedContext: false);
				searchResult = await RegexReplaceSearchAlbumsAsync(searchResult, @",.+", token).ConfigureAwait(continueOnCapturedContext: false);
			}

			return searchResult;
		}

		private async Task<ISearchResult<IAlbum>> NoFeatFindOriginalAlbumSearchAsync(ISearchResult<IAlbum> searchResult, CancellationToken token)
		{
			if (searchResult.ResultItems.Count == 0 && await SettingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.NoFeatFindOriginal))
				searchResult = await RegexReplaceSearchAlbumsAsync(searchResult, @"feat.+|Feat.+", token).ConfigureAwait(continueOnCapturedContext: false);

			return searchResult;
		}

		private async Task<ISearchResult<IAlbum>> SearchAlbumWithoutArtistAsync(ISearchResult<IAlbum> searchResult, CancellationToken token)
		{
			if (searchResult.ResultItems.Count == 0
				&& !string.IsNullOrEmpty(searchResult.OriginalSearchItem.Title)
				&& await SettingsProvider.IsSettingOptionRequiredAsync(SettingsOptionType.SearchAlbumWithoutArtist))
			{
				searchResult = await SearchAlbumAsyncWithSearchCriteria(searchResult.OriginalSearchItem, searchResult.OriginalSearchItem.Title, token).ConfigureAwait(continueOnCapturedContext: false);
			}

			return searchResult;
		}

		/// <summary>
		/// A failed search is logged and treated as an empty list rather than rethrown. A
		/// cancellation thrown by the sorter still propagates.
		/// </summary>
		private async Task<ISearchResult<IAlbum>> SearchAlbumAsyncWithSearchCriteria(IAlbum album, string searchCriteria, CancellationToken token)
		{
			List<IAlbum>? results = null;
			searchCriteria = StringNormalization.Normalize(searchCriteria);
			try
			{
				token.ThrowIfCancellationRequested();
				results = (await Searcher.SearchMusicItemAsync(searchCriteria, token).ConfigureAwait(continueOnCapturedContext: false)).ToList();
			}
			catch (Exception ex)
			{
				Logger.LogException(ex);
			}

			return await _sorter.DeleteNotValidAlbumsAsync(new AlbumSearchResult(album, results ?? new List<IAlbum>()), token).ConfigureAwait(continueOnCapturedContext: false);
		}

		private Task<ISearchResult<IAlbum>> RegexReplaceSearchAlbumsAsync(ISearchResult<IAlbum> searchResult, string regex, CancellationToken token)
		{
			if (searchResult.ResultItems.Count == 0 && !string.IsNullOrEmpty(searchResult.OriginalSearchItem.Title))
			{
				// The regex runs on the unnormalized title, so brackets and separators are still
				// present. Normalization happens later in SearchAlbumAsyncWithSearchCriteria.
				var normalizedSearchQuery = Regex.Replace(searchResult.OriginalSearchItem.Title, regex, string.Empty);

				if (!string.IsNullOrEmpty(searchResult.OriginalSearchItem.Artist))
					normalizedSearchQuery += " " + Regex.Replace(searchResult.OriginalSearchItem.Artist, regex, string.Empty);

				var currentSearchQuery = $"{searchResult.OriginalSearchItem.Title + " " + searchResult.OriginalSearchItem.Artist}";

				// If stripping produced nothing, or produced exactly the unstripped "Title Artist"
				// text, an empty result is returned without querying. This lets the caller move on
				// to the next pattern.
				if (string.IsNullOrEmpty(normalizedSearchQuery) || normalizedSearchQuery.Equals(currentSearchQuery))
					return Task.FromResult<ISearchResult<IAlbum>>(new AlbumSearchResult(searchResult.OriginalSearchItem)); // Nothing is Found

				return SearchAlbumAsyncWithSearchCriteria(searchResult.OriginalSearchItem, normalizedSearchQuery, token);
			}

			return Task.FromResult<ISearchResult<IAlbum>>(searchResult);
		}
	}
}
