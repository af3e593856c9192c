/*
 * Filters a raw album search result down to albums whose titles match the searched album, then
 * ranks the survivors by combined title and artist similarity. The match rule depends on the
 * current transfer preset. A broad preset accepts containment or fuzzy similarity at its accuracy;
 * any other preset needs exact equality of the normalized titles. The passed result is changed in
 * place and returned.
 */
using System.Threading;
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.SearchEngine.Models;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.Shared.Settings.Interfaces;
using IxmeRen.Shared.Settings.TransferPresets;

namespace IxmeRen.Shared.SearchEngine
{
	public class AlbumSorter : SorterBase
	{
		public AlbumSorter(ITransferPresetProvider transferPresetProvider)
			:base(transferPresetProvider)
		{

		}
		public Task<ISearchResult<IAlbum>> DeleteNotValidAlbumsAsync(ISearchResult<IAlbum> albumSearchResult, CancellationToken token)
		{
			token.ThrowIfCancellationRequested();

			if (!albumSearchResult.ResultItems.Any())
				return Task.FromResult(albumSearchResult);

			IAlbum? originalAlbum = albumSearchResult.OriginalSearchItem;

			// Walks backwards so that removing an item does not shift the indexes still to be
			// visited.
			for (int i = albumSearchResult.ResultItems.Count - 1; i >= 0; i--)
			{
				IAlbum? resultAlbum = albumSearchResult.ResultItems[i];
				// An empty original title makes every result fail this test, so the whole list is
				// cleared.
				if (string.IsNullOrEmpty(resultAlbum?.Title)
					|| string.IsNullOrEmpty(resultAlbum?.Artist)
					|| string.IsNullOrEmpty(originalAlbum?.Title))
				{
					albumSearchResult.ResultItems.Remove(resultAlbum);
					continue;
				}

				NormalizedAlbumModel albumModel = new(originalAlbum, resultAlbum);

				if (TransferPresetProvider.TransferPreset is BroadTransferPreset broadTransferPreset)
				{
					uint transferAccuracy = broadTransferPreset.TransferAccuracy;

					if (IsSentencesContains(albumModel.ResultTitle, albumModel.MaskTitle) || FuzzyStringSimilarity.IsFuzzyEqual(albumModel.ResultTitle, albumModel.MaskTitle, transferAccuracy) || FuzzyStringSimilarity.IsCommonEqual(albumModel.ResultTitle, albumModel.MaskTitle, transferAccuracy))
						continue;

					albumSearchResult.ResultItems.Remove(resultAlbum);
				}
				else
				{
					if (albumModel.MaskTitle.Equals(albumModel.ResultTitle))
						continue;

					albumSearchResult.ResultItems.Remove(resultAlbum);
				}
			}

			// Artist is used only for ranking here, not for filtering; each survivor's score is
			// its title similarity plus its artist similarity.
			albumSearchResult.ResultItems = albumSearchResult.ResultItems
														.OrderByDescending(x => FuzzyStringSimilarity.CalculateCommonEqualValue(x?.Title, originalAlbum?.Title) + FuzzyStringSimilarity.CalculateCommonEqualValue(x?.Artist, originalAlbum?.Artist)).ToList();

			return Task.FromResult(albumSearchResult);
		}
	}
}
