using HtmlAgilityPack;
using IxmeRen.Lib.Juno.Models;
using IxmeRen.Shared.Sentry;
using System.Linq;
using static IxmeRen.Abstractions.Extensions.HtmlParsingExtensions;
using IxmeRen.Shared.Tasks;
using System.Text.RegularExpressions;

namespace IxmeRen.Lib.Juno;

public static class JunoParser
{
    #region PatternsConstants

    /// <summary>
    /// Group 1 is the title and group 2 the duration; a row that does not match yields empty
    /// strings for both rather than failing.
    /// </summary>
    private const string
        TrackTitleRegexPattern = "^(.+)\\s\\((\\d+:\\d+)\\)$"; //matches:  GRAND UPLIGHTING (06:03)

    #endregion



    #region HTML classes constants

    private const string
        AlbumTitleClass = "product-title", //in html element class list
        TracksTableClass = "table_light", //in html element class list
        AlbumSectionClass = "col-5 col-sm-3 col-md-2 order-1 mb-3"; //used for seatching for siple album urls in releases page

    #endregion


    #region HTML attributes constants

    private const string
        ItemPropAttribute = "itemprop", //attribute name
        FetchPriorityAttribute = "fetchpriority", //attribute name
        ArtistNodeItemProp = "byArtist", //atribute value
        ImageNodePriority = "high"; //atribute value

    #endregion


    #region UrlSegementsConstants

    private const string
        SingleAlbumUrlSegment = "products", //substring used for differrentiating between single album and releases page
        BaseUrl = "https://www.juno.co.uk"; //base uri for album urls in releases page

    #endregion



    private static HtmlWeb Web { get; } = new();
    private static TasksHandler TasksHandler { get; } = new(ex => IxmeRenLogger.Logger.LogException(ex, ""));
    
    /// <summary>
    /// A URL containing "products" is treated as one album page and wrapped in a one-item list; any
    /// other URL is read as a release listing.
    /// </summary>
    public static async Task<List<JunoAlbum>> ParsePlaylists(string url)
        => url.Contains(SingleAlbumUrlSegment)
            ? new List<JunoAlbum> { await ParsePlaylistByUrl(url) }
            : await ParseReleases(url);


    private static async Task<List<JunoAlbum>> ParseReleases(string url)
    {
        // Each album section's first child must be the link, and its href is relative, so BaseUrl
        // is prepended; a missing href gives just BaseUrl.
        var albumTasks = (await Web.LoadFromWebAsync(url)).DocumentNode
            .SelectNodes(AlbumSectionClass.ByClassName()) //get all nodes, and extract urls from them, and then open platlists one by one
            .Select(x => x.FirstChild.GetAttributeValue("href", "")).ToList() //get urls
            .Select(x => ParsePlaylistByUrl(BaseUrl + x)).ToList(); //return list of tasks of parsed albums
        
        // Album pages load concurrently and the results go through TasksHandler, whose error
        // callback logs exceptions with an empty message.
        return (await TasksHandler.HandleTasks(albumTasks)).ToList();
    }


    private static async Task<JunoAlbum> ParsePlaylistByUrl(string url)
    {
        var doc = await Web.LoadFromWebAsync(url);
        var album = ParseAlbumData(doc);
        album.Tracks = ParseTracks(doc).ToList();
        // This has to run after Tracks is assigned, because it copies the album's artist and image
        // onto each track already in the list.
        AddAdditionalInfoToTracks(album);
        return album;
    }


    private static void AddAdditionalInfoToTracks(JunoAlbum album)
    {
        foreach (var track in album.Tracks)
        {
            track.Artist = album.Artist;
            track.Image = album.Image;
        }
    }


    private static JunoAlbum ParseAlbumData(HtmlDocument doc)
    {
        // First throws if no artist or high-priority image node exists, so a page missing either
        // fails the whole album.
        var title = doc.DocumentNode.SelectSingleNode(AlbumTitleClass.ByClassName()).LastChild.FirstChild.InnerText; //get album title
        var arstist = doc.DocumentNode.Descendants() //get album potential collection artist (1st step)
            .First(x => x.AttributeEquals(ItemPropAttribute, ArtistNodeItemProp))
            .LastChild.InnerText; //get album potential collection artist (2nd step)
        var image = doc.DocumentNode.Descendants() //get album broadest picture url
            .First(x => x.AttributeEquals(FetchPriorityAttribute, ImageNodePriority))
            .GetAttributeValue("src", "");
        return new JunoAlbum
        {
            Title = title.Format(),
            Artist = arstist.Format(),
            Image = image
        };
    }


    private static IEnumerable<JunoTrack> ParseTracks(HtmlDocument doc)
    {
        // Skip(1) drops the header row of each tracks table; when several tables match, their rows
        // are concatenated in document order.
        var trColletion = (doc.DocumentNode.SelectNodes(TracksTableClass.ByClassName()) ?? Enumerable.Empty<HtmlNode>()).SelectMany(x => x.Descendants().Where(x => x.Name == "tr").Skip(1)).ToList();
        
        foreach (var trNode in trColletion)
        {
            // The title cell is taken as the row's last child, and its text is expected to read
            // like "NAME (06:03)".
            var titleNode = trNode.LastChild.InnerText;
            Match m = Regex.Match(titleNode, TrackTitleRegexPattern); //get track title and duration from hard text
            yield return new JunoTrack //create track
            {
                Title = m.Groups[1].ToString().Replace("\"", string.Empty), //title
                Duration =  m.Groups[2].ToString() //duration
            };
        }
    }
}
