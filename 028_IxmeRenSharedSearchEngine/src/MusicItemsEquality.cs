/*
 * Compares tracks by normalized title and artist lists and reports either a yes/no match or a
 * fuzzy similarity score. The score methods return 1 when the matching predicate succeeds and
 * otherwise fall back to FuzzyStringSimilarity on the clean title and/or artist text. Title
 * matching also tolerates artist names embedded in a title by deleting every known artist name
 * from both titles before comparing.
 */
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.SharedAbstractions.Enums;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System.Text;

namespace IxmeRen.Shared.SearchEngine
{
	public static class MusicItemsEquality
	{
		/// <summary>
		/// Fuzzy scoring is used only when the exact check fails. The text compared joins the clean
		/// title and artist, e.g. "Song Band" against "Song Band2".
		/// </summary>
		public static decimal CalculateEqualValueBeetweenTwoSongs(ITrack firstTrack, ITrack secondTrack)
		{
			if (IsTracksEqualByTitleAndArtists(firstTrack, secondTrack))
				return 1;

			return FuzzyStringSimilarity.CalculateCommonEqualValue(firstTrack.CleanTitle + " " + firstTrack.Artist,
																   secondTrack.CleanTitle + " " + secondTrack.Artist);
		}

		public static decimal CalculateCommonEqualTrackTitle(ITrack firstTrack, ITrack secondTrack)
		{
			// Null tracks make the equality check false, so they reach the fuzzy call as empty
			// strings.
			if (!IsTracksEqualByTitle(firstTrack, secondTrack))
				return FuzzyStringSimilarity.CalculateCommonEqualValue(firstTrack?.CleanTitle ?? string.Empty, secondTrack?.CleanTitle ?? string.Empty);

			return 1;
		}

		public static decimal CalculateCommonEqualTrackArtist(ITrack firstTrack, ITrack secondTrack)
		{
			if (!IsTracksEqualByArtists(firstTrack, secondTrack))
				return FuzzyStringSimilarity.CalculateCommonEqualValue(firstTrack?.Artist ?? string.Empty, secondTrack?.Artist ?? string.Empty);

			return 1;
		}

		public static bool IsTracksEqualByTitleAndArtists(ITrack firstTrack, ITrack secondTrack)
		{
			(Sentence firstTitle, Sentence secondTitle) = StringNormalization.Normalize(firstTrack.CleanTitle, secondTrack.CleanTitle);

			(IEnumerable<string> firstArtists, IEnumerable<string> secondArtists) = StringNormalization.Normalize(firstTrack.Artists, secondTrack.Artists);

			var firstArtistList = firstArtists.Where(x => !string.IsNullOrWhiteSpace(x)).ToList();
			var secondArtistsList = secondArtists.Where(x => !string.IsNullOrWhiteSpace(x)).ToList();

			// True when at least one non-blank normalized artist appears in both lists; the order
			// of the artists is ignored.
			var isArtistsOfTracksEquals = firstArtistList.Any(a1 => secondArtistsList.Any(a2 => a2.Equals(a1)));

			if (firstTitle.Equals(secondTitle) && isArtistsOfTracksEquals)
				return true;

			var firstTitleBuilder = new StringBuilder(firstTitle.ToString());
			var secondTitleBuilder = new StringBuilder(secondTitle.ToString());

			// Union removes duplicate names, and blank names are already filtered out, which
			// matters because StringBuilder.Replace throws on an empty search string. For example,
			// a title "Song Guest" and a title "Song", where Guest is an artist of either track,
			// both reduce to "Song" after trimming.
			foreach (string artist in firstArtistList.Union(secondArtistsList))
			{
				firstTitleBuilder.Replace(artist, string.Empty);
				secondTitleBuilder.Replace(artist, string.Empty);
			}

			return firstTitleBuilder.ToString().Trim().Equals(secondTitleBuilder.ToString().Trim()) && isArtistsOfTracksEquals;
		}

		public static bool IsTracksEqualByTitle(ITrack firstTrack, ITrack secondTrack)
		{
			if (firstTrack is null || secondTrack is null)
				return false;

			(Sentence firstTitle, Sentence secondTitle) = StringNormalization.Normalize(firstTrack.CleanTitle, secondTrack.CleanTitle);

			(IEnumerable<string> firstArtists, IEnumerable<string> secondArtists) = StringNormalization.Normalize(firstTrack.Artists, secondTrack.Artists);

			if (firstTitle.Equals(secondTitle))
				return true;

			var firstTitleBuilder = new StringBuilder(firstTitle.ToString());
			var secondTitleBuilder = new StringBuilder(secondTitle.ToString());

			// Same stripping as the combined check, but no shared artist is required. Blanks are
			// filtered because Replace rejects an empty string.
			foreach (string artist in firstArtists.Union(secondArtists).Where(a => !string.IsNullOrWhiteSpace(a)))
			{
				firstTitleBuilder.Replace(artist, string.Empty);
				secondTitleBuilder.Replace(artist, string.Empty);
			}

			return firstTitleBuilder.ToString().Trim().Equals(secondTitleBuilder.ToString().Trim());
		}

		public static bool IsTracksEqualByArtists(ITrack firstTrack, ITrack secondTrack)
		{
			if (firstTrack is null || secondTrack is null)
				return false;

			(IEnumerable<string> firstArtists, IEnumerable<string> secondArtists) = StringNormalization.Normalize(firstTrack.Artists, secondTrack.Artists);

			// One shared non-blank normalized artist is enough.
			return firstArtists.Where(a1 => !string.IsNullOrWhiteSpace(a1)).Any(a1 => secondArtists.Any(a2 => a2.Equals(a1)));
		}
	}
}
