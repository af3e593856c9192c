/*
 * Downloads a web page and returns the content attribute of its og:title meta tag, using one
 * HtmlWeb loader shared by every call.
 */
using System.Threading.Tasks;
using HtmlAgilityPack;

namespace IxmeRen.Lib.PopMusic;

public static class PopMusicParser
{
    private static HtmlWeb Web;
    private const string TitleContainingTagXpath = "/html/head/meta[@property='og:title']";

    static PopMusicParser()
    {
        Web = new HtmlWeb();
    }
    
    public static async Task<string> GetAlbumNameByUrlAsync(string url)
    {
        var doc = await Web.LoadFromWebAsync(url);

        // A page lacking that meta tag or its content attribute makes this line throw rather than
        // return null.
        return doc.DocumentNode.SelectSingleNode(TitleContainingTagXpath).Attributes["content"].Value;
    }
}
