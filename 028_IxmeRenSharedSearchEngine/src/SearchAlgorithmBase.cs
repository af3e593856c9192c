/*
 * Holds the searcher, settings reader and logger that concrete search algorithms share. The
 * generic constraints tie each searcher to the music item type it returns, so AlbumSearchAlgorithm
 * and ArtistSearchAlgorithm get typed results.
 */
using IxmeRen.Shared.SearchEngine.Interfaces;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using IxmeRen.Shared.Sentry.Interfaces;
using IxmeRen.Shared.Settings.Interfaces;
using System.Runtime.CompilerServices;

namespace IxmeRen.Shared.SearchEngine
{
	public abstract class SearchAlgorithmBase<TSearcher, TItem>
		where TSearcher : IMusicItemSearcher<TItem>
		where TItem : IMusicItem
	{
		protected readonly IIxmeRenLogger Logger;
		protected readonly TSearcher Searcher;
		protected readonly ISettingsReader SettingsProvider;

		protected SearchAlgorithmBase(TSearcher searcher, ISettingsReader settingsProvider, IIxmeRenLogger logger)
		{
			Logger = logger;
			Searcher = searcher;
			SettingsProvider = settingsProvider;
			Logger = logger;
		}
	}
}
