using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace IxmeRen.Helper.ITunes
{
    /// <summary>
    /// Reads the library file that iTunes (and Music) exports, a property list: its "Tracks" dictionary (each track's
    /// fields under "Track ID", "Name", "Artist", "Album", "Total Time" in milliseconds and "Location") and its
    /// "Playlists" array (each with its "Name" and the "Track ID" of each of its "Playlist Items"). Folders and other
    /// playlists without items are left out.
    /// </summary>
    public class TunesLibrary : ITunesLibrary
    {
        public Task<List<ITunesPlayList>> Parse(string xmlFileLocation) => Task.Run(() =>
        {
            var library = Dict(XDocument.Load(xmlFileLocation).Root?.Element("dict"));
            var tracks = Dict(library.GetValueOrDefault("Tracks")).Values.Select(Dict).Select(x => new Track
            {
                TrackId = Text(x, "Track ID"),
                Name = Text(x, "Name"),
                Artist = Text(x, "Artist"),
                Album = Text(x, "Album"),
                PlayingTime = Text(x, "Total Time"),
                Location = LocalPath(Text(x, "Location"))
            }).Where(x => x.TrackId != null).GroupBy(x => x.TrackId).ToDictionary(x => x.Key, x => x.First());

            return (library.GetValueOrDefault("Playlists")?.Elements("dict") ?? Enumerable.Empty<XElement>()).Select(Dict)
                .Select(x => new ITunesPlayList
                {
                    Id = Text(x, "Playlist Persistent ID") ?? Text(x, "Name"),
                    Name = Text(x, "Name"),
                    Items = (x.GetValueOrDefault("Playlist Items")?.Elements("dict") ?? Enumerable.Empty<XElement>())
                        .Select(item => Text(Dict(item), "Track ID")).Where(id => id != null && tracks.ContainsKey(id))
                        .Select(id => tracks[id]).ToList()
                }).Where(x => x.Items.Count > 0).ToList();
        });

        /// <summary>
        /// A property list dictionary: each key element is followed by its value element.
        /// </summary>
        private static Dictionary<string, XElement> Dict(XElement dict)
        {
            var result = new Dictionary<string, XElement>();
            foreach (var key in dict?.Elements("key") ?? Enumerable.Empty<XElement>())
            {
                if (key.ElementsAfterSelf().FirstOrDefault() is { } value)
                {
                    result[key.Value] = value;
                }
            }

            return result;
        }

        private static string Text(Dictionary<string, XElement> dict, string key) => dict.GetValueOrDefault(key)?.Value;

        /// <summary>
        /// The file's path for a "file://" location.
        /// </summary>
        private static string LocalPath(string location) =>
            Uri.TryCreate(location, UriKind.Absolute, out var uri) && uri.IsFile ? uri.LocalPath : location;
    }
}
