/*
 * Base for the HTML scrapers: each subclass implements ParseItems and calls ExecuteRequest to
 * fetch a page with the stored cookie and load it into an HtmlAgilityPack document. The cookie is
 * fixed at construction, so a new session needs a new parser.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Abstractions;
using IxmeRen.Lib._7Digital.Models.Base;
using BaseType = IxmeRen.Lib._7Digital.Models.Base._7DigitalItemBase;

namespace IxmeRen.Lib._7Digital.Parsers.Base;

public abstract class _7DigitalParserBase<T> where T : BaseType
{
    private readonly string _cookie;

    protected _7DigitalParserBase(string cookie)
    {
        _cookie = cookie;
    }
    
    public abstract Task<IEnumerable<T>> ParseItems();
    
    protected async Task<HtmlDocument> ExecuteRequest(string endpoint)
    {
        // A fresh Downloader is made for each request and disposed when the method returns.
        using var downloader = new Downloader();

        var request = new HttpRequestMessage(HttpMethod.Get, endpoint);
        // Sends the session cookie given at construction.
        request.Headers.Add("Cookie", _cookie);
        
        var source = await downloader.DownloadStringAsync(request);

        var document = new HtmlDocument();
        document.LoadHtml(source);

        return document;
    }
}
