/*
 * Loads an HTML page from the given location and takes its head title as the playlist title. It
 * walks a fixed chain of direct child elements down to the playlist items and turns each item into
 * a song through ParseSong. The result is a single-element list, and any step that matches nothing
 * throws.
 */
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;

namespace IxmeRen.Lib.Trtdinle;

public static class TrtdinleParser
{
    public static List<TrtdinlePlaylist> Parse(string path)
    {
        var doc = new HtmlWeb().Load(path);

        // Only direct children are searched at each level, not deeper descendants.
        var name = doc.DocumentNode.ChildNodes
            .First(p => p.Name == "html")
            .ChildNodes
            .First(p => p.Name == "head")
            .ChildNodes
            .First(p => p.Name == "title")
            .InnerText;

        // Tracks keep page order because Where and Select preserve node order.
        var playlist = doc.GetElementbyId("__layout")
            .ChildNodes
            .First(p => p.HasClass("flex"))
            .ChildNodes
            .First(p => p.Name == "main")
            .ChildNodes
            .First(p => p.HasAttribute("data-fetch-key"))
            .ChildNodes
            .First(p => p.HasClass("detail-body"))
            .ChildNodes
            .First(p => p.HasClass("media-list"))
            .ChildNodes
            .Where(p => p.HasClass("playlist-item"));

        var final = new TrtdinlePlaylist
        {
            Title = name,
            AllTracks = playlist.Select(ParseSong).ToList()
        };

        var list = new List<TrtdinlePlaylist>
        {
            final
        };

        return list;
    }

    private static TrtdinleSong ParseSong(HtmlNode node)
    {
        // A literal "&nbsp;" becomes a space and newlines are removed, so "A&nbsp;B\n" gives "A
        // B".
        var title = node.ChildNodes
            .First(p => p.HasClass("song-list-view"))
            .ChildNodes
            .First(p => p.HasClass("left"))
            .ChildNodes
            .First(p => p.HasClass("media-info"))
            .ChildNodes
            .First(p => p.HasClass("title"))
            .InnerText.Replace("&nbsp;", " ").Replace("\n", "");

        // Artist is set to an empty string rather than left null.
        return new TrtdinleSong
        {
            Title = title,
            Artist = ""
        };
    }
}
