/*
 * Base for result sorters. It keeps the transfer preset provider and offers static sentence tests
 * that derived sorters combine when filtering results. The containment and prefix tests are
 * symmetric, passing if either sentence contains or starts with the other.
 */
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.Settings.Interfaces;
using System.Runtime.CompilerServices;

namespace IxmeRen.Shared.SearchEngine
{
	public abstract class SorterBase
	{
		protected static readonly decimal DurationAccuracy = 0.9m;
		protected const int DefaultAccuracy = 25;

		protected readonly ITransferPresetProvider TransferPresetProvider;

		public SorterBase(ITransferPresetProvider transferPresetProvider)
		{
			TransferPresetProvider = transferPresetProvider;
		}

		protected static bool IsSentencesEqual(Sentence result, Sentence mask, uint accuracy)
		{
			// Passes if any one of the three fuzzy checks passes at the given accuracy; the last
			// one compares the sentences' plain string forms.
			return (FuzzyStringSimilarity.IsFuzzyEqual(result, mask, accuracy)
					|| FuzzyStringSimilarity.IsCommonEqual(result, mask, accuracy)
					|| FuzzyStringSimilarity.IsStringsCommonEqual(result.ToString(), mask.ToString(), accuracy));
		}

		protected static bool IsSentencesContains(Sentence result, Sentence mask)
		{
			return mask.Contains(result) || result.Contains(mask);
		}

		protected static bool IsSentencesStartsWith(Sentence result, Sentence mask)
		{
			return mask.StartsWith(result) || result.StartsWith(mask);
		}
	}
}
