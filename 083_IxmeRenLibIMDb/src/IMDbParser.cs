/*
 * Downloads a page and reads a movie title from its HTML. Addresses containing "video" take the
 * alt text of the first element with an image class, and others take the inner text of the first
 * element with a title class, both through one shared static client.
 */
using System.Linq;
using System.Threading.Tasks;
using HtmlAgilityPack;
using RestSharp;

namespace IxmeRen.Lib.IMDb;
public class IMDbParser : Abstractions.Interfaces.IMovieService
{
    private static readonly RestClient HttpClient;
    private const string MovieTitleClass = "fDTGTb";
    private const string MovieVideoTitleClass = "ipc-image";

    private const string RedundantUrlSegment = "/reference";
    static IMDbParser()
    {
        HttpClient = new RestClient();
        HttpClient.AddDefaultHeader("Accept-Language", "en-us,en;q=0.5");
    }
    public async Task<string> GetMovieTitleByAddress(string address)
    {
        // Every occurrence of the segment is removed, so a "/reference" page is fetched from its
        // base address.
        address = address.Replace(RedundantUrlSegment, "");
        if (address.Contains("video"))
        {
            return await GetMovieTitleFromVideo(address);
        }

        return (await GetHtmlTitleElement(address, MovieTitleClass)).InnerText;

    }

    private async Task<string> GetMovieTitleFromVideo(string url)
    {
        return (await GetHtmlTitleElement(url, MovieVideoTitleClass)).GetAttributeValue("alt", string.Empty);
    }

    private async Task<HtmlNode> GetHtmlTitleElement(string url, string className)
    {
        var request = new RestRequest(url);
        var response = await HttpClient.ExecuteGetAsync(request);
        var document = new HtmlDocument();
        document.LoadHtml(response.Content);
        // First throws when no element carries the class.
        return document.DocumentNode.Descendants().First(e => e.HasClass(className));
    }
}
