/*
 * Holds command names as string constants whose values are display text, some with spaces, so any
 * comparison must use the exact wording and case.
 */
namespace IxmeRen.Data.Api
{
	public static class Commands
	{
		public const string Open = "Open";
		public const string Empty = "Empty";
		public const string Clone = "Clone";
		public const string Merge = "Merge";
		public const string Split = "Split";
		public const string Shuffle = "Shuffle";
		/// <summary>
		/// Two-word values such as this one differ from their field names, so a value cannot be
		/// rebuilt from its field name.
		/// </summary>
		public const string ShareFacebook = "Share on Facebook";
		public const string ShareOnTwitter = "Share on Twitter";
		public const string DeleteDuplicateTracks = "Delete duplicate tracks";
		public const string Delete = "Delete";
		public const string Help = "Help";
	}
}
