// Stand-in media server (no Emby or Jellyfin server can be had here): the library that MediaServerStandIn serves. It is
// read once at the start, from a folder of audio files (their tags, read with ATL) or from a JSON file, and keeps the
// playlists that clients create in memory. Item ids are stable hashes, so a track keeps its id from one start to the next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace IxmeRen.MediaServer;

public sealed class MediaLibrary
{
    private static readonly HashSet<string> AudioExtensions = new(StringComparer.OrdinalIgnoreCase)
    {
        ".mp3", ".flac", ".m4a", ".aac", ".ogg", ".opus", ".wav", ".wma", ".aif", ".aiff", ".ape", ".wv", ".mpc", ".dsf"
    };

    private readonly object _sync = new();
    private readonly List<LibraryTrack> _tracks = new();
    private readonly List<LibraryPlaylist> _playlists = new();

    /// <summary>
    /// A new id is made at each start, unlike Jellyfin and Emby, which keep their server id from
    /// one start to the next.
    /// </summary>
    public string ServerId { get; } = Guid.NewGuid().ToString("N");

    public int TrackCount => _tracks.Count;

    /// <summary>
    /// A folder is read for its audio files' tags (sub-folders too); any other path is read as a JSON library:
    /// {"Tracks": [{"Name", "Artists": [], "Album", "AlbumArtist", "Year", "Genres": [], "Seconds", "Path",
    /// "IsFavorite"}], "Playlists": [{"Name", "Tracks": [a track's Name, ...]}]}.
    /// </summary>
    public static MediaLibrary Load(string path)
        => Directory.Exists(path) ? FromFolder(path) : FromJson(File.ReadAllText(path));

    public static MediaLibrary FromFolder(string folder)
    {
        var library = new MediaLibrary();
        var files = Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories)
            .Where(file => AudioExtensions.Contains(Path.GetExtension(file)))
            .OrderBy(file => file, StringComparer.Ordinal);

        foreach (var file in files)
        {
            var tags = new ATL.Track(file);
            var separator = ATL.Settings.DisplayValueSeparator;
            library.Add(new LibraryTrack
            {
                Name = string.IsNullOrWhiteSpace(tags.Title) ? Path.GetFileNameWithoutExtension(file) : tags.Title,
                Artists = SplitValues(tags.Artist, separator),
                Album = tags.Album,
                AlbumArtist = tags.AlbumArtist,
                Year = tags.Year,
                Genres = SplitValues(tags.Genre, separator),
                Ticks = (long)(tags.DurationMs * 10_000),
                Path = Path.GetFullPath(file),
            });
        }

        return library;
    }

    public static MediaLibrary FromJson(string json)
    {
        var library = new MediaLibrary();
        var root = JsonNode.Parse(json)!.AsObject();
        var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        foreach (var node in Property(root, "Tracks")?.AsArray() ?? new JsonArray())
        {
            var track = node.Deserialize<LibraryTrack>(options)!;
            track.Ticks = (long)(track.Seconds * 10_000_000);
            library.Add(track);
        }

        foreach (var node in Property(root, "Playlists")?.AsArray() ?? new JsonArray())
        {
            var names = Property(node!.AsObject(), "Tracks")?.AsArray().Select(name => (string)name) ?? Enumerable.Empty<string>();
            var ids = names.Select(name => library._tracks.FirstOrDefault(track => track.Name == name)?.Id)
                .Where(id => id != null);
            library.CreatePlaylist((string)Property(node.AsObject(), "Name"), ids);
        }

        return library;
    }

    /// <summary>
    /// The items of the asked types ("Audio", "MusicAlbum", "MusicArtist", "Playlist"; all when none is asked):
    /// a parent's children when a parent is given (an album's or a playlist's tracks), else the whole library. A
    /// search term keeps the items whose name, artists or album hold each of its words.
    /// </summary>
    public (List<JsonObject> Items, int Total) Query(ICollection<string> types, string parentId, string searchTerm,
        bool favoritesOnly, int startIndex, int? limit)
    {
        lock (_sync)
        {
            IEnumerable<(object Item, string Entry)> found;
            var playlist = _playlists.FirstOrDefault(item => item.Id == parentId);
            if (playlist != null)
                found = playlist.Entries.Select(entry => ((object)FindTrack(entry.TrackId), (string)null));
            else if (parentId != null)
                found = _tracks.Where(track => track.AlbumId == parentId).Select(track => ((object)track, (string)null));
            else
                found = _tracks.Cast<object>().Concat(Albums()).Concat(Artists()).Concat(_playlists)
                    .Select(item => (item, (string)null));

            var words = (searchTerm ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var matches = found
                .Where(pair => types.Count == 0 || types.Contains(TypeOf(pair.Item)))
                .Where(pair => !favoritesOnly || pair.Item is LibraryTrack { IsFavorite: true })
                .Where(pair => words.All(word => SearchText(pair.Item).Contains(word, StringComparison.OrdinalIgnoreCase)))
                .ToList();

            // Items keep the library's order (tracks, then albums, artists and playlists) whatever
            // sorting the request asks for, while the real servers sort by the SortBy parameter.
            var page = matches.Skip(startIndex).Take(limit ?? int.MaxValue).Select(pair => ToJson(pair.Item, null));
            return (page.ToList(), matches.Count);
        }
    }

    /// <summary>
    /// A playlist's tracks in order, each with the id of its entry (PlaylistItemId); null for no such playlist.
    /// </summary>
    public List<JsonObject> PlaylistItems(string playlistId)
    {
        lock (_sync)
        {
            return _playlists.FirstOrDefault(item => item.Id == playlistId)?.Entries
                .Select(entry => ToJson(FindTrack(entry.TrackId), entry.EntryId))
                .ToList();
        }
    }

    public List<JsonObject> AllArtists(string searchTerm)
        => Query(new[] { "MusicArtist" }, null, searchTerm, false, 0, null).Items;

    /// <summary>
    /// Every id must be a track of the library; false (and nothing done) else.
    /// </summary>
    public bool AreTracks(IEnumerable<string> ids)
    {
        lock (_sync)
            return ids.All(id => FindTrack(id) != null);
    }

    public string CreatePlaylist(string name, IEnumerable<string> trackIds)
    {
        lock (_sync)
        {
            var playlist = new LibraryPlaylist { Id = Guid.NewGuid().ToString("N"), Name = name };
            playlist.Entries.AddRange(trackIds.Select(NewEntry));
            _playlists.Add(playlist);
            return playlist.Id;
        }
    }

    /// <summary>
    /// Renames the playlist when a name is given and, when ids are given, makes them its tracks. False for no such
    /// playlist.
    /// </summary>
    public bool UpdatePlaylist(string playlistId, string name, IEnumerable<string> trackIds)
    {
        lock (_sync)
        {
            var playlist = _playlists.FirstOrDefault(item => item.Id == playlistId);
            if (playlist == null) return false;
            if (!string.IsNullOrEmpty(name)) playlist.Name = name;
            if (trackIds != null)
            {
                playlist.Entries.Clear();
                playlist.Entries.AddRange(trackIds.Select(NewEntry));
            }
            return true;
        }
    }

    public bool AddToPlaylist(string playlistId, IEnumerable<string> trackIds)
    {
        lock (_sync)
        {
            var playlist = _playlists.FirstOrDefault(item => item.Id == playlistId);
            playlist?.Entries.AddRange(trackIds.Select(NewEntry));
            return playlist != null;
        }
    }

    public bool RemoveFromPlaylist(string playlistId, ICollection<string> entryIds)
    {
        lock (_sync)
        {
            var playlist = _playlists.FirstOrDefault(item => item.Id == playlistId);
            playlist?.Entries.RemoveAll(entry => entryIds.Contains(entry.EntryId));
            return playlist != null;
        }
    }

    /// <summary>
    /// Deletes a playlist: true when it was one, false when the id is a track, album or artist (the stand-in
    /// deletes no media), null when no item has the id.
    /// </summary>
    public bool? DeleteItem(string id)
    {
        lock (_sync)
        {
            if (_playlists.RemoveAll(item => item.Id == id) > 0) return true;
            var isItem = FindTrack(id) != null || Albums().Any(album => album.Id == id) || Artists().Any(artist => artist.Id == id);
            return isItem ? false : null;
        }
    }

    public static string IdOf(string key)
        => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(key))).ToLowerInvariant();

    private void Add(LibraryTrack track)
    {
        track.Artists ??= new List<string>();
        track.Genres ??= new List<string>();
        track.Id = IdOf("track|" + (track.Path ?? $"{_tracks.Count}|{track.Name}|{string.Join(";", track.Artists)}|{track.Album}"));
        if (!string.IsNullOrEmpty(track.Album))
            track.AlbumId = IdOf("album|" + AlbumArtistOf(track).ToLowerInvariant() + "|" + track.Album.ToLowerInvariant());
        _tracks.Add(track);
    }

    private LibraryTrack FindTrack(string id) => _tracks.FirstOrDefault(track => track.Id == id);

    private static (string EntryId, string TrackId) NewEntry(string trackId) => (Guid.NewGuid().ToString("N"), trackId);

    private static string AlbumArtistOf(LibraryTrack track)
        => !string.IsNullOrEmpty(track.AlbumArtist) ? track.AlbumArtist : track.Artists.FirstOrDefault() ?? "";

    private IEnumerable<LibraryAlbum> Albums()
        => _tracks.Where(track => track.AlbumId != null)
            .GroupBy(track => track.AlbumId)
            .Select(group => new LibraryAlbum { Id = group.Key, Tracks = group.ToList() })
            .OrderBy(album => album.Tracks[0].Album, StringComparer.OrdinalIgnoreCase);

    private IEnumerable<LibraryArtist> Artists()
        => _tracks.SelectMany(track => track.Artists)
            .GroupBy(name => IdOf("artist|" + name.ToLowerInvariant()))
            .Select(group => new LibraryArtist { Id = group.Key, Name = group.First() })
            .OrderBy(artist => artist.Name, StringComparer.OrdinalIgnoreCase);

    private static string TypeOf(object item) => item switch
    {
        LibraryTrack => "Audio",
        LibraryAlbum => "MusicAlbum",
        LibraryPlaylist => "Playlist",
        _ => "MusicArtist",
    };

    private static string SearchText(object item) => item switch
    {
        LibraryTrack track => $"{track.Name} {string.Join(" ", track.Artists)} {track.Album}",
        LibraryAlbum album => $"{album.Tracks[0].Album} {AlbumArtistOf(album.Tracks[0])}",
        LibraryPlaylist playlist => playlist.Name,
        LibraryArtist artist => artist.Name,
        _ => "",
    };

    private JsonObject ToJson(object item, string entryId)
    {
        var json = new JsonObject { ["ServerId"] = ServerId, ["LocationType"] = "FileSystem", ["Type"] = TypeOf(item) };
        switch (item)
        {
            case LibraryTrack track:
                json["Name"] = track.Name;
                json["Id"] = track.Id;
                json["RunTimeTicks"] = track.Ticks;
                json["ParentId"] = track.AlbumId;
                // Path is sent with every track here, while Jellyfin sends it only when the
                // request's Fields parameter names it.
                json["Path"] = track.Path;
                json["IsFolder"] = false;
                json["MediaType"] = "Audio";
                json["Genres"] = Array(track.Genres);
                json["GenreItems"] = Refs(track.Genres, "genre|");
                json["ProductionYear"] = track.Year;
                json["PremiereDate"] = track.Year is > 0 ? $"{track.Year:D4}-01-01T00:00:00.0000000Z" : null;
                json["Artists"] = Array(track.Artists);
                json["ArtistItems"] = Refs(track.Artists, "artist|");
                json["Album"] = track.Album;
                json["AlbumId"] = track.AlbumId;
                json["AlbumArtist"] = AlbumArtistOf(track);
                json["AlbumArtists"] = Refs(new[] { AlbumArtistOf(track) }.Where(name => name != ""), "artist|");
                // The play state is fixed: nothing is counted or kept here, unlike the real
                // servers, which keep plays, positions and played marks for each user.
                json["UserData"] = new JsonObject
                {
                    ["PlaybackPositionTicks"] = 0, ["PlayCount"] = 0, ["IsFavorite"] = track.IsFavorite,
                    ["Played"] = false, ["Key"] = track.Id,
                };
                if (entryId != null) json["PlaylistItemId"] = entryId;
                break;
            case LibraryAlbum album:
                var first = album.Tracks[0];
                json["Name"] = first.Album;
                json["Id"] = album.Id;
                json["RunTimeTicks"] = album.Tracks.Sum(track => track.Ticks);
                json["IsFolder"] = true;
                json["ProductionYear"] = album.Tracks.Select(track => track.Year).FirstOrDefault(year => year is > 0);
                json["Genres"] = Array(album.Tracks.SelectMany(track => track.Genres).Distinct());
                json["AlbumArtist"] = AlbumArtistOf(first);
                json["Artists"] = Array(new[] { AlbumArtistOf(first) }.Where(name => name != ""));
                break;
            case LibraryPlaylist playlist:
                json["Name"] = playlist.Name;
                json["Id"] = playlist.Id;
                json["RunTimeTicks"] = playlist.Entries.Sum(entry => FindTrack(entry.TrackId)?.Ticks ?? 0);
                json["IsFolder"] = true;
                json["MediaType"] = "Audio";
                json["Genres"] = new JsonArray();
                break;
            case LibraryArtist artist:
                json["Name"] = artist.Name;
                json["Id"] = artist.Id;
                json["IsFolder"] = true;
                json["Genres"] = new JsonArray();
                break;
        }

        return json;
    }

    private static JsonArray Array(IEnumerable<string> values)
        => new(values.Select(value => (JsonNode)JsonValue.Create(value)).ToArray());

    private static JsonArray Refs(IEnumerable<string> names, string kind)
        => new(names.Select(name => (JsonNode)new JsonObject { ["Name"] = name, ["Id"] = IdOf(kind + name.ToLowerInvariant()) }).ToArray());

    private static List<string> SplitValues(string value, char separator)
        => (value ?? "").Split(separator, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();

    private static JsonNode Property(JsonObject json, string name)
        => json.FirstOrDefault(pair => string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase)).Value;

    private sealed class LibraryTrack
    {
        public string Id { get; set; }
        public string AlbumId { get; set; }
        public string Name { get; set; }
        public List<string> Artists { get; set; }
        public string Album { get; set; }
        public string AlbumArtist { get; set; }
        public int? Year { get; set; }
        public List<string> Genres { get; set; }
        public double Seconds { get; set; }
        public long Ticks { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// Set only from a JSON library and never changed by a request, while on the real servers
        /// each user marks favourites.
        /// </summary>
        public bool IsFavorite { get; set; }
    }

    private sealed class LibraryAlbum
    {
        public string Id { get; set; }
        public List<LibraryTrack> Tracks { get; set; }
    }

    private sealed class LibraryArtist
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    private sealed class LibraryPlaylist
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<(string EntryId, string TrackId)> Entries { get; } = new();
    }
}
