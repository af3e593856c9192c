using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Lib.Traktor.Constants;
using IxmeRen.Lib.Traktor.Models;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.Services.MusicServices.Files;

/// <summary>
/// The readers of the playlist formats that no part reads: public formats of plain text or XML, read plainly.
/// </summary>
public static partial class FileReaders
{
    private static readonly Regex PlsEntry = new(@"^(File|Title|Length)(\d+)\s*=(.*)$", RegexOptions.IgnoreCase);

    public static Task<ImportedContent> M3U(string path, Encoding encoding) => ReadM3U(path, encoding, "an M3U playlist");

    /// <summary>
    /// M3U in UTF-8.
    /// </summary>
    public static Task<ImportedContent> M3U8(string path, Encoding encoding) => ReadM3U(path, Encoding.UTF8, "an M3U8 playlist");

    /// <summary>
    /// A PLS playlist: FileN, TitleN ("Artist - Title") and LengthN (seconds) for each entry N.
    /// </summary>
    public static Task<ImportedContent> Pls(string path, Encoding encoding) => Read(path, "a PLS playlist", async () =>
    {
        var entries = new SortedDictionary<int, Dictionary<string, string>>();
        foreach (var line in await DataReadWriter.ReadAllLinesAsync(path, encoding, StringSplitOptions.RemoveEmptyEntries))
        {
            var match = PlsEntry.Match(line.Trim());
            if (match.Success && int.TryParse(match.Groups[2].Value, out var index))
            {
                if (!entries.TryGetValue(index, out var entry))
                {
                    entries[index] = entry = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                }

                entry[match.Groups[1].Value] = match.Groups[3].Value.Trim();
            }
        }

        var tracks = entries.Values.Where(x => x.ContainsKey("File")).Select(x =>
        {
            var (artist, title) = SplitArtistTitle(x.GetValueOrDefault("Title"));
            double.TryParse(x.GetValueOrDefault("Length"), NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds);
            return NewTrack(string.IsNullOrEmpty(title) ? FileTitle(x["File"]) : title, artist, duration: Seconds(seconds), location: x["File"]);
        });
        return Content(Kinds.Playlists, new[] { Playlist(path, null, tracks) });
    });

    /// <summary>
    /// An XSPF playlist: its title, and each track's location, title, creator, album and duration (milliseconds).
    /// </summary>
    public static Task<ImportedContent> Xspf(string path, Encoding encoding) => Read(path, "an XSPF playlist", () => Task.Run(() =>
    {
        var root = XDocument.Load(path).Root;
        if (root?.Name.LocalName != "playlist")
        {
            throw new WrongFormatException("The file is not an XSPF playlist");
        }

        var tracks = root.Descendants().Where(x => x.Name.LocalName == "track").Select(x =>
        {
            var location = Child(x, "location");
            return NewTrack(Child(x, "title") ?? FileTitle(Uri.UnescapeDataString(location ?? string.Empty)), Child(x, "creator"),
                Child(x, "album"), Milliseconds(Child(x, "duration")), location);
        });
        return Content(Kinds.Playlists, new[] { Playlist(path, Child(root, "title"), tracks) });
    }));

    /// <summary>
    /// A Windows Media Player playlist (.wpl).
    /// </summary>
    public static Task<ImportedContent> Wpl(string path, Encoding encoding) => ReadSmil(path, "a WPL playlist");

    /// <summary>
    /// A Zune playlist (.zpl).
    /// </summary>
    public static Task<ImportedContent> Zpl(string path, Encoding encoding) => ReadSmil(path, "a ZPL playlist");

    /// <summary>
    /// A Traktor collection (.nml) as the Traktor part writes it: the collection's tracks, and each playlist node's
    /// entries, whose keys are the tracks' locations.
    /// </summary>
    public static Task<ImportedContent> Traktor(string path, Encoding encoding) => Read(path, "a Traktor collection (.nml)", async () =>
    {
        // XML in UTF-8.
        var library = XmlSerializer.Deserialize<NmlLibrary>(await File.ReadAllTextAsync(path));
        var tracks = (library?.Collection?.Entries ?? Array.Empty<NmlCollectionEntry>()).Select(x =>
            NewTrack(x.Title, x.Artist, x.Album?.Title, Seconds(x.Info?.Playtime ?? 0), x.Location?.GetFormattedLocation())).ToList();
        var byLocation = tracks.GroupBy(x => x.Url).ToDictionary(x => x.Key, x => x.First());
        var playlists = Nodes(library?.Playlists?.Node).Where(x => x.Type == NmlConstants.NmlTypePlaylist && x.Playlist != null)
            .Select(x => Playlist(path, x.Name, (x.Playlist.Entries ?? Array.Empty<NmlPlaylistEntry>())
                .Select(e => e.PrimaryKey?.Key).Where(key => key != null && byLocation.ContainsKey(key)).Select(key => Copy(byLocation[key]))));
        return Content(Kinds.Playlists | Kinds.Tracks, playlists, tracks);
    });

    /// <summary>
    /// An RSS feed of tracks: the channel's title, and an item a track, titled "Artist - Title".
    /// </summary>
    public static Task<ImportedContent> Rss(string path, Encoding encoding) => Read(path, "an RSS feed", () => Task.Run(() =>
    {
        var channel = XDocument.Load(path).Root?.Element("channel") ?? throw new WrongFormatException("The file is not an RSS feed");
        var tracks = channel.Elements("item").Select(x => (Title: x.Element("title")?.Value, Link: x.Element("link")?.Value))
            .Where(x => !string.IsNullOrWhiteSpace(x.Title)).Select(x =>
            {
                var (artist, title) = SplitArtistTitle(x.Title);
                return NewTrack(title, artist, location: x.Link);
            });
        return Content(Kinds.Playlists, new[] { Playlist(path, channel.Element("title")?.Value, tracks) });
    }));

    /// <summary>
    /// An M3U playlist: a location a line, each after its "#EXTINF:seconds,Artist - Title" where there is one;
    /// "#PLAYLIST:" names the playlist.
    /// </summary>
    private static Task<ImportedContent> ReadM3U(string path, Encoding encoding, string format) => Read(path, format, async () =>
    {
        string title = null;
        string info = null;
        var tracks = new List<IxmeRenTrack>();
        foreach (var line in (await DataReadWriter.ReadAllLinesAsync(path, encoding, StringSplitOptions.RemoveEmptyEntries)).Select(x => x.Trim()))
        {
            if (line.StartsWith("#EXTINF:", StringComparison.OrdinalIgnoreCase))
            {
                info = line["#EXTINF:".Length..];
            }
            else if (line.StartsWith("#PLAYLIST:", StringComparison.OrdinalIgnoreCase))
            {
                title = line["#PLAYLIST:".Length..].Trim();
            }
            else if (!line.StartsWith('#'))
            {
                var comma = info?.IndexOf(',') ?? -1;
                var (artist, name) = comma < 0 ? (string.Empty, string.Empty) : SplitArtistTitle(info[(comma + 1)..]);
                // The length may be followed by attributes (key="value").
                double.TryParse(comma < 0 ? null : info[..comma].Trim().Split(' ')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds);
                tracks.Add(NewTrack(string.IsNullOrEmpty(name) ? FileTitle(line) : name, artist, duration: Seconds(seconds), location: line));
                info = null;
            }
        }

        return Content(Kinds.Playlists, new[] { Playlist(path, title, tracks) });
    });

    /// <summary>
    /// A SMIL playlist (WPL, ZPL): head/title, and body/seq/media with the file in src; a Zune playlist also names
    /// the track's title, artist, album and duration (milliseconds).
    /// </summary>
    private static Task<ImportedContent> ReadSmil(string path, string format) => Read(path, format, () => Task.Run(() =>
    {
        var root = XDocument.Load(path).Root;
        if (root?.Name.LocalName != "smil")
        {
            throw new WrongFormatException($"The file is not {format}");
        }

        var tracks = root.Descendants().Where(x => x.Name.LocalName == "media").Select(x =>
        {
            var src = (string)x.Attribute("src");
            return NewTrack((string)x.Attribute("trackTitle") ?? FileTitle(src ?? string.Empty), (string)x.Attribute("trackArtist"),
                (string)x.Attribute("albumTitle"), Milliseconds((string)x.Attribute("duration")), src);
        });
        var title = root.Elements().FirstOrDefault(x => x.Name.LocalName == "head")?.Elements()
            .FirstOrDefault(x => x.Name.LocalName == "title")?.Value;
        return Content(Kinds.Playlists, new[] { Playlist(path, title, tracks) });
    }));

    /// <summary>
    /// "Artist - Title" as artist and title; a text without " - " is a title.
    /// </summary>
    private static (string Artist, string Title) SplitArtistTitle(string text)
    {
        var index = text?.IndexOf(" - ", StringComparison.Ordinal) ?? -1;
        return index < 0 ? (string.Empty, text?.Trim() ?? string.Empty) : (text[..index].Trim(), text[(index + 3)..].Trim());
    }

    private static string Child(XElement element, string name) =>
        element.Elements().FirstOrDefault(x => x.Name.LocalName == name)?.Value;

    private static string Milliseconds(string milliseconds) =>
        double.TryParse(milliseconds, NumberStyles.Float, CultureInfo.InvariantCulture, out var ms) && ms > 0
            ? TimeConverter.GetTimeFromMs(ms)
            : null;

    private static IEnumerable<NmlPlaylistsNode> Nodes(NmlPlaylistsNode node) => node == null
        ? Enumerable.Empty<NmlPlaylistsNode>()
        : new[] { node }.Concat((node.SubNodes?.Nodes ?? Array.Empty<NmlPlaylistsNode>()).SelectMany(Nodes));
}
