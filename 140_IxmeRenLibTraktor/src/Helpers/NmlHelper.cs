/*
 * Turns Track objects into NML model objects and writes an NmlLibrary to disk as XML. A track's
 * path feeds both the split location of its collection entry and the key of its playlist entry, so
 * the two stay linked by that path.
 */
using System.IO;
using IxmeRen.Lib.Traktor.Constants;
using IxmeRen.Lib.Traktor.Models;
using System.Xml.Serialization;

namespace IxmeRen.Lib.Traktor.Helpers
{
    public static class NmlHelper
    {
        /// <summary>
        /// Playtime takes the duration in whole seconds; for example, "3:45" becomes 225.
        /// </summary>
        public static NmlCollectionEntry GetNmlCollectionEntry(Track track)
        {
            var duration = ParseDuration(track.Duration);

            return new NmlCollectionEntry
            {
                Location = GetNmlEntryLocation(track.Path),
                Album = new NmlEntryAlbum { Title = track.Album },
                Artist = track.Artist,
                Info = new NmlCollectionEntryInfo { Playtime = (ushort)duration.TotalSeconds },
                Title = track.Title
            };
        }

        public static void FillNmlPlaylist(NmlPlaylist playlist, IEnumerable<Track> tracks)
        {
            foreach (var track in tracks)
            {
                // Tracks whose file is missing are skipped, and each addition copies the array
                // into one a single entry longer.
                if (Path.Exists(track.Path))
                {
                    playlist.Entries = [.. playlist.Entries, GetNmlPlaylistEntry(track)];
                }
            }
        }

        public static NmlPlaylistEntry GetNmlPlaylistEntry(Track track)
        {
            return new NmlPlaylistEntry { PrimaryKey = new NmlPlaylistEntryPrimaryKey { Key = track.Path, Type = NmlConstants.NmlTypeTrack } };
        }

        public static NmlPlaylistsNode GetNmlPlaylistsNode(string playlistTitle, NmlPlaylist? playlist = null)
        {
            return new NmlPlaylistsNode { Playlist = playlist ?? new NmlPlaylist() { Type = NmlConstants.NmlTypeList }, Type = NmlConstants.NmlTypePlaylist, Name = playlistTitle };
        }

        public static bool IsTrackExistInCollection(NmlCollection collection, NmlCollectionEntry track)
        {
            return collection.Entries.Any(t => t.Location.GetFormattedLocation().Equals(track.Location.ToString()));
        }


        /// <summary>
        /// File.Create replaces any existing file; serialization runs synchronously and only the
        /// stream's disposal is awaited.
        /// </summary>
        public static async Task SaveFile(string savePath, NmlLibrary library)
        {
            var serializer = new XmlSerializer(typeof(NmlLibrary));
            await using var fileStream = File.Create(savePath);

            serializer.Serialize(fileStream, library);
        }

        private static NmlEntryLocation GetNmlEntryLocation(string path)
        {
            // Example: C:\Music\a.mp3 gives Volume C:\ and File a.mp3, and Dir Music\ once the
            // root and the file name are cut off.
            var volume = Path.GetPathRoot(path);
            var file = Path.GetFileName(path);
            var trimmedPath = path.Remove(0, volume!.Length);
            var dir = trimmedPath.Remove(trimmedPath.Length - file.Length, file.Length);

            return new NmlEntryLocation
            {
                Dir = dir,
                File = file,
                Volume = volume
            };
        }

        private static TimeSpan ParseDuration(string duration)
        {
            // Expects minutes and seconds separated by a colon; an empty or null string yields
            // zero, and a non-numeric part makes int.Parse throw.
            return !string.IsNullOrEmpty(duration) ? new TimeSpan(0, int.Parse(duration.Split(':')[0]), int.Parse(duration.Split(':')[1])) : new TimeSpan(0, 0, 0);
        }
    }
}
