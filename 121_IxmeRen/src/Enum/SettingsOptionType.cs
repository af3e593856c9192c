/*
 * Identifiers of option switches. Each member's number follows its position, so reordering members
 * changes the number of any option stored as an integer.
 */
using System;

namespace IxmeRen.Enum
{
	public enum SettingsOptionType
	{
		AmazonFollowArtists,
		AutoRetry,
		CSVToSingleFile,
		TransferIfArtistEmpty,
		SkipNotMatchedArtists,
		SkipNotMatchedAlbums,
		SkipKaraoke,
		SkipTwelveInchVersions,
		NoRemixFindOriginal,
		AdvancedSearch,
		SkipOriginalMix,
		SkipSingle,
		SkipEP,
		SkipRemastered,
		SkipEdit,
		SkipMixCut,
		ReplaceAcoustic,
		NoFeatOriginal,
		NoOriginalRemaster,
		NoOriginalFindRemix,
	}
}
