/*
 * Downloads a BBC Sounds page and builds a BBCPlaylist from it. GetPlaylist loads the HTML through
 * one static HtmlWeb shared by all calls. It takes the title from the first anchor with the title
 * class and the cover from the first img with the hero image class. GetTracksInfo then
 * deserializes the page's preloaded-state script into TracksInfo, and ParseTracks flattens that
 * into BBCTrack objects. A missing node or script makes the call throw.
 */
using HtmlAgilityPack;
using IxmeRen.Lib.BBCSoundsUrl.Models;
using IxmeRen.Lib.BBCSoundsUrl.Models.ResponseModels;
using static IxmeRen.Abstractions.Extensions.HtmlParsingExtensions;
using IxmeRen.Shared.Json;

namespace IxmeRen.Lib.BBCSoundsUrl;

public class BBCSoundsParser
{
    private static HtmlWeb _web = new();
    
    private const string TitleNodeClass = "gel-pica-bold";
    private const string ImageNodeClass = "sc-c-herospace__image";
    private const string TracksScriptIdentifier = "PRELOADED_STATE";
    
    private const string RedundantScriptCode = "window.__PRELOADED_STATE__ =";

    public static async Task<BBCPlaylist> GetPlaylist(string url)
    {
        var doc = await _web.LoadFromWebAsync(url);

        // The class alone can match elements of other tags, so First keeps only the first anchor,
        // and the img lookup below does the same.
        var titleLinkNode = doc.DocumentNode.SelectNodes(TitleNodeClass.ByClassName())
            .First(x => x.Name == "a");
        var coverImageNode = doc.DocumentNode.SelectNodes(ImageNodeClass.ByClassName())
            .First(x => x.Name == "img");
        
        // GetJsonFromScript is given the assignment prefix that comes before the JSON in the
        // script text.
        var tracksInfo = GetTracksInfo(doc.DocumentNode);
        
        return new BBCPlaylist
        {
            Title = titleLinkNode.InnerText.Format(),
            Image = coverImageNode.GetAttribute("src"),
            Tracks =  ParseTracks(tracksInfo)
        };
    }

    private static TracksInfo GetTracksInfo(HtmlNode node)
    {
        // The first script element whose text contains the marker is used, so the page's state script must
        // be the earliest match; First throws if no script contains it.
        var tracksInfo = node.Descendants("script").First(x => x.InnerText.Contains(TracksScriptIdentifier)).InnerText
            .GetJsonFromScript(RedundantScriptCode);
        
        return JsonSerializer.Deserialize<TracksInfo>(tracksInfo);
    }

    private static List<BBCTrack> ParseTracks(TracksInfo trackInfo)
    {
        var tracksList = new List<BBCTrack>();
        // Track order follows the JSON, and a null Tracks list makes the loop throw.
        foreach (var track in trackInfo.TrackList.Tracks)
        {
            tracksList.Add(new BBCTrack
            {
                Id = track.Id,
                Title = track.Titles.TrackName,
                Artist = track.Titles.TrackArtist
            });
        }

        return tracksList;
    }
}
