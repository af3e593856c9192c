/*
 * Downloads the page at the given address and returns the content attribute of its twitter:title
 * meta tag as the movie title.
 */
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Interfaces;

namespace IxmeRen.Lib.HuluUrl;

public class HuluParser : IMovieService
{
    private static readonly HtmlWeb Web;
    private const string TitleContainingTagXpath = "/html/head/meta[@name='twitter:title']";

    static HuluParser()
    {
        Web = new HtmlWeb();
    }

    public async Task<string> GetMovieTitleByAddress(string address)
    {
        var doc = await Web.LoadFromWebAsync(address);
        // Only a meta tag directly under html/head matches the path.
        return doc.DocumentNode.SelectSingleNode(TitleContainingTagXpath).Attributes["content"].Value;
    }
}
