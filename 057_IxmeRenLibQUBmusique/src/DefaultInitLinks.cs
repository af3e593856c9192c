/*
 * Holds a fixed, shared list of four library page URLs, each paired with a tab name and a flag
 * that starts false.
 */
namespace IxmeRen.Lib.QUBmusique;
public class DefaultInitLinks
{
	public string? Link { get; private set; }
	public string? TabName { get; private set; }
	/// <summary>
	/// The only property with a public setter, so callers can mark an entry after it is built.
	/// </summary>
	public bool IsInit { get; set; }
	public DefaultInitLinks(string link, string tab, bool init)
	{
		Link = link;
		TabName = tab;
		IsInit = init;
	}
}
public static class InitLinkHolder
{
	/// <summary>
	/// A static, mutable list, so every caller sees the same entries and any flag changes made to
	/// them.
	/// </summary>
	public static List<DefaultInitLinks> keyValuePair = new()
	{
			   new("https://www.qub.ca/bibliotheque/listes-de-lecture",  "Listes-De-Lecture", false) ,
			   new("https://www.qub.ca/bibliotheque/artistes",           "Artistes",          false) ,
			   new("https://www.qub.ca/bibliotheque/albums",             "Albums",            false) ,
			   new("https://www.qub.ca/bibliotheque/chansons",           "Chansons",          false)
	};
}
