/*
 * Display names for featured playlists. Matching against them must use the exact text, including
 * the lowercase "repeat".
 */
namespace IxmeRen.ViewModel.SectionViewModels
{
	static class SpotifyFeaturedPlaylists
	{
		public const string DiscoverWeekly = "Discover Weekly";
		public const string DailyMix = "Daily Mix";
		public const string OnRepeat = "On repeat";
		public const string DailyWellness = "Daily Wellness";
		public const string ReleaseRadar = "Release Radar";
	}
}
