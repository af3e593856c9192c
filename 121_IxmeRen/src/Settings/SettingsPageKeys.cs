/*
 * Constant keys for settings pages. Each value is exactly the text of its field name.
 */
namespace IxmeRen.Settings
{
	public static class SettingsPageKeys
	{
		public const string Playlist = "Playlist";
		public const string Album = "Album";
		public const string Artist = "Artist";
		public const string Updates = "Updates";
		public const string About = "About";
		public const string Settings = "Settings";
	}
}
