/*
 * Reads one Jellyfin XML playlist file into a single XmlPlaylist: the file text is read with the
 * given encoding, deserialized into JellyfinXmlPlaylist, and each PlaylistItem path becomes a
 * Track. GetInstance hands out one shared parser, and ContentIdentifier exposes the marker
 * "OwnerUserId".
 */
using System.IO;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Interfaces;
using IxmeRen.Helper.ITunes;
using IxmeRen.Lib.Jellyfin.Models;
using IxmeRen.Lib.Xml.Models;
using System.Text;

namespace IxmeRen.Lib.Jellyfin.Parsers;

public class JellyfinParser : IFileParser<XmlPlaylist>, IContentIdentifier
{
    private static JellyfinParser? _instance;
    public string ContentIdentifier => "OwnerUserId";

    private JellyfinParser() { }

    public static JellyfinParser GetInstance()
    {
        if (_instance == null)
        {
            _instance = new JellyfinParser();
        }

        return _instance;
    }

    public async Task<List<XmlPlaylist>> Parse(string path, Encoding encoding)
    {
        var text = await DataReadWriter.ReadAllTextAsync(path, encoding);
        var playlist = XmlSerializer.Deserialize<JellyfinXmlPlaylist>(text);
        return new List<XmlPlaylist>()
            {
                new XmlPlaylist()
                {
                    // HashCode.Combine is seeded per process, so this id matches only within one
                    // run.
                    Id = HashCode.Combine(playlist.Added, playlist.LocalTitle).ToString(),
                    Name = playlist.LocalTitle,
                    Items = GetTracks(playlist.PlaylistItems),
                },
            };
    }

    private List<Track> GetTracks(JellyfinXmlPlaylistTracks? playlistPlaylistItems)
    {
        var tracks = new List<Track>();
        // Needs a PlaylistItems element with items; a null list here throws.
        foreach (var track in playlistPlaylistItems!.PlaylistItems)
        {
            // For "/music/a/Song.mp3" the name is "Song", which together with the full path seeds
            // the track id.
            var name = Path.GetFileNameWithoutExtension(track.Path);
            var trackId = (HashCode.Combine(name, track.Path)).ToString();
            tracks.Add(new Track
            {
                TrackId = trackId,
                Name = name,
                Location = track.Path
            });
        }

        return tracks;
    }
}
