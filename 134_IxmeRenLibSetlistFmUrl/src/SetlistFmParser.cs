/*
 * Downloads a page with HtmlAgilityPack and turns it into a Playlist. The headline text becomes
 * both the playlist title and every track's artist. Each entry under the setlist container that
 * matches a track path yields one track. The page is stored in a per-thread field that the private
 * helpers read, so GetPlaylistAsync must load it before calling them.
 */
using HtmlAgilityPack;
using IxmeRen.Lib.SetlistFmUrl.Models;
using System.Linq;
using System.Web;
using static IxmeRen.Lib.SetlistFmUrl.ParsingConstants;

namespace IxmeRen.Lib.SetlistFmUrl;

public static class SetlistFmParser
{
    private static readonly HtmlWeb Web = new();

    [ThreadStatic]
    private static HtmlDocument? _doc;

    public static async Task<Playlist> GetPlaylistAsync(string url)
    {
        // The loaded page is kept in the per-thread field that both helpers read, so it must be
        // assigned before they run.
        _doc = await Web.LoadFromWebAsync(url);
        var artist = GetPlaylistTitle();
        return new Playlist
        {
            Title = artist,
            Tracks = GetTracks(artist)
        };
    }

    private static List<Track> GetTracks(string artist)
    {
        var result = new List<Track>();
        // First throws when no element has the container class. ChildNodes[1] picks the
        // container's second child node, and text nodes count toward that index; its children are
        // the entries.
        var playlistContainer = _doc!.DocumentNode
            .Descendants(2)
            .First(n => n.HasClass(PlaylistContainerClass))
            .ChildNodes[1];
        var playlist = playlistContainer.ChildNodes;

        foreach (var entry in playlist)
        {
            // Entries that match neither path, such as whitespace text nodes, are skipped.
            var trackNode = entry.SelectSingleNode(TrackPath) ?? entry.SelectSingleNode(TrackTapePath);
            if (trackNode is not null)
            {
                result.Add(new Track()
                {
                    Title = HttpUtility.HtmlDecode(trackNode.InnerText),
                    Artist = artist
                });
            }
        }

        return result;
    }

    private static string GetPlaylistTitle()
    {
        return HttpUtility.HtmlDecode(_doc!.DocumentNode
            .Descendants(0)
            .First(n => n.HasClass(TitleContainerClass))
            .SelectSingleNode(TitleContainerPahth)
            .InnerText);
    }
}
