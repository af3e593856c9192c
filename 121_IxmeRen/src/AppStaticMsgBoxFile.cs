/*
 * Declares help-message keys, each tied through an EnumString attribute to the relative path of an
 * HTML file under Texts/HyperlinkHelpMessages. Code that needs a help text picks a member, and the
 * attribute carries the file path to load. Some members come in pairs whose names differ only by a
 * MAC or Mac suffix, and each member of a pair points at its own file.
 */
using DocumentFormat.OpenXml;

namespace IxmeRen
{
	/// <summary>
	/// Members have no explicit values, so each one's number is its position starting at zero;
	/// inserting or reordering members changes the number of every later member.
	/// </summary>
	public enum AppStaticMsgBoxFile
	{
		/// <summary>
		/// The member name and the file name match only by convention, so a renamed file needs its
		/// attribute string changed by hand. The suffix case also varies: AmazonHelpMac uses Mac,
		/// while other members use MAC.
		/// </summary>
		[EnumString("Texts/HyperlinkHelpMessages/iTunesHelp.html")]
		iTunesHelp,
		[EnumString("Texts/HyperlinkHelpMessages/SpotifyHelpMAC.html")]
		SpotifyHelpMAC,
		[EnumString("Texts/HyperlinkHelpMessages/SpotifyHelp.html")]
		SpotifyHelp,
		[EnumString("Texts/HyperlinkHelpMessages/DeezerHelpMAC.html")]
		DeezerHelpMAC,
		[EnumString("Texts/HyperlinkHelpMessages/DeezerHelp.html")]
		DeezerHelp,
		[EnumString("Texts/HyperlinkHelpMessages/AmazonHelp.html")]
		AmazonHelp,
		[EnumString("Texts/HyperlinkHelpMessages/AmazonHelpMac.html")]
		AmazonHelpMac,
		/// <summary>
		/// Unlike most entries, this key names an error case rather than a help topic for one
		/// source.
		/// </summary>
		[EnumString("Texts/HyperlinkHelpMessages/SomethingWentWrongCsv.html")]
		SomethingWentWrongCsv,
		[EnumString("Texts/HyperlinkHelpMessages/PlexHelp.html")]
		PlexHelp,
		[EnumString("Texts/HyperlinkHelpMessages/InstagramHelp.html")]
		InstagramHelp,
		[EnumString("Texts/HyperlinkHelpMessages/AmazonNotUnlimited.html")]
		AmazonNotUnlimited,
		[EnumString("Texts/HyperlinkHelpMessages/AppleMusicHelp.html")]
		AppleMusicHelp,
		[EnumString("Texts/HyperlinkHelpMessages/DjucedHowTo.html")]
		DjucedHowTo,
		/// <summary>
		/// The three CheckNet members differ only by suffix, so a caller must choose the variant
		/// itself.
		/// </summary>
		[EnumString("Texts/HyperlinkHelpMessages/CheckNetWin7.html")]
		CheckNetWin7,
		[EnumString("Texts/HyperlinkHelpMessages/CheckNetWin10.html")]
		CheckNetWin10,
		[EnumString("Texts/HyperlinkHelpMessages/CheckNetMAC.html")]
		CheckNetMAC,
		[EnumString("Texts/HyperlinkHelpMessages/GMusicHelp.html")]
		GMusicHelp,
		[EnumString("Texts/HyperlinkHelpMessages/ShazamHelp.html")]
		ShazamHelp,
		[EnumString("Texts/HyperlinkHelpMessages/MediaMonkeyHelp.html")]
		MediaMonkeyHelp,
		[EnumString("Texts/HyperlinkHelpMessages/TraktorHelp.html")]
		TraktorHelp,
		[EnumString("Texts/HyperlinkHelpMessages/MixxxHelp.html")]
		MixxxHelp,
		[EnumString("Texts/HyperlinkHelpMessages/PlexTransferToHelp.html")]
		PlexTransferToHelp,
		[EnumString("Texts/HyperlinkHelpMessages/SeratoHelp.html")]
		SeratoHelp,
		[EnumString("Texts/HyperlinkHelpMessages/PandoraHelp.html")]
		PandoraHelp,
		[EnumString("Texts/HyperlinkHelpMessages/DeezerCorrectPermission.html")]
		DeezerCorrectPermission,
		[EnumString("Texts/HyperlinkHelpMessages/RoonHelp.html")]
		RoonHelp,
		[EnumString("Texts/HyperlinkHelpMessages/EmbyHelp.html")]
		EmbyHelp,
		[EnumString("Texts/HyperlinkHelpMessages/BluesoundHelp.html")]
		BluesoundHelp,
		[EnumString("Texts/HyperlinkHelpMessages/AnghamiHelp.html")]
		AnghamiHelp,
		[EnumString("Texts/HyperlinkHelpMessages/AIMPHelp.html")]
		AIMPHelp,
		[EnumString("Texts/HyperlinkHelpMessages/MusicBeeHelp.html")]
		MusicBeeHelp,
		[EnumString("Texts/HyperlinkHelpMessages/VirtualDJHelp.html")]
		VirtualDJHelp,
		/// <summary>
		/// The last member has no trailing comma, so a new member appended here must add one.
		/// </summary>
		[EnumString("Texts/HyperlinkHelpMessages/WindowsMediaPlayerHelp.html")]
		WindowsMediaPlayerHelp
	}
}
