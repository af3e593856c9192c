/*
 * Holds fixed playlist identifiers as opaque string constants, one per featured playlist name. The
 * field DailyWelness is spelled this way here, while the name class spells it DailyWellness, so
 * each reference must use the spelling of its own class.
 */
namespace IxmeRen.ViewModel.SectionViewModels
{
	static class SpotifyFeaturedIdentifiers
	{
		/// <summary>
		/// Six numbered mix identifiers exist here, but the name class has one DailyMix entry, and
		/// TopSongs has no name constant at all.
		/// </summary>
		public const string DailyMix1 = "37i9dQZF1E39rS7T0VkeRX";
		public const string DailyMix2 = "37i9dQZF1E37Z6AsZ2C3h3";
		public const string DailyMix3 = "37i9dQZF1E389pvWQEqDt6";
		public const string DailyMix4 = "37i9dQZF1E364dr5QlGB1F";
		public const string DailyMix5 = "37i9dQZF1E36dD8IpVTQWk";
		public const string DailyMix6 = "37i9dQZF1E351O0Xi3dVWC";
		public const string OnRepeat = "37i9dQZF1EpjoXBZ9cAzrE";
		public const string ReleaseRadar = "37i9dQZEVXbxFczRrcsQiL";
		public const string TopSongs = "37i9dQZF1EtiPgH9iJATNp";
		public const string DailyWelness = "37i9dQZF1EFxsPWXpQ6SRy";
		public const string DiscoverWeekly = "37i9dQZEVXcM9KQWRO6rBT";
	}
}
