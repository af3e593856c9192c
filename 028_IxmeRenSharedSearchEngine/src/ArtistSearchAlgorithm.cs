/*
 * Runs a single artist query with the artist's raw title, without normalization, filtering or
 * fallbacks. It logs any failure and returns an empty result instead of throwing.
 */
using System.Threading;
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.SearchEngine.SearchResults;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.Shared.Sentry.Interfaces;
using IxmeRen.Shared.Settings.Interfaces;

namespace IxmeRen.Shared.SearchEngine
{
	public class ArtistSearchAlgorithm
		: SearchAlgorithmBase<IArtistSearcher, IArtist>
	{
		public ArtistSearchAlgorithm(IArtistSearcher searcher,
										ISettingsReader settingsProvider,
										IIxmeRenLogger logger)
			: base(searcher, settingsProvider, logger)
		{
		}

		public async Task<ISearchResult<IArtist>> ArtistSearchAsync(IArtist artist, CancellationToken token)
		{
			string searchCriteria = artist.Title;

			if (!string.IsNullOrWhiteSpace(searchCriteria))
				try
				{
					token.ThrowIfCancellationRequested();

					var searchResult = await Searcher.SearchMusicItemAsync(searchCriteria, token).ConfigureAwait(continueOnCapturedContext: false);

					// The searcher's sequence is copied into a list before it is wrapped in the
					// result.
					return new ArtistSearchResult(artist, searchResult.ToList());
				}
				catch (Exception ex)
				{
					Logger.LogException(ex);
				}

			return new ArtistSearchResult(artist); // Nothing is Found
		}
	}
}
