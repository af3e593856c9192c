/*
 * Loads a DJuced SQLite database's playlists2 and tracks tables fully into memory. It then builds
 * one playlist per distinct row name, each holding the track rows whose AbsolutePath equals one of
 * that name's Data values.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeRen.Lib.DJuced.Models;
using IxmeRen.Lib.DJuced.Models.DbTables;
using SQLite;

namespace IxmeRen.Lib.DJuced
{
    public static class DJucedParser
    {
        public static List<DJucedPlaylist> ParsePlaylists(string path)
        {
            SQLiteConnection db = new SQLiteConnection(path, true);
            var playlistsData = db.Table<DJucedPlaylistsTable>().ToList();
            var tracksData = db.Table<DJucedTracksTable>().ToList();

            return GetPlaylists(playlistsData, tracksData, path);
        }

        private static List<DJucedPlaylist> GetPlaylists(List<DJucedPlaylistsTable> playlistsData, List<DJucedTracksTable> tracksData, string path)
        {
            // Each playlists2 row is one entry, and rows that share a Name merge: three rows named
            // A give one playlist with three Data values.
            Dictionary<string, List<string>> playlists = playlistsData.GroupBy(x => x.Name).ToDictionary(x => x.Key, x => x.Select(m => m.Data).ToList());
            List<DJucedPlaylist> returnPlaylists = new List<DJucedPlaylist>();

            foreach (var playlist in playlists)
            {
                returnPlaylists.Add(new DJucedPlaylist
                {
                    Path = path,
                    Title = playlist.Key,
                    Tracks = GetPlaylistTracks(tracksData, playlist.Value)
                });
            }

            return returnPlaylists;
        }

        private static List<DJucedTracksTable> GetPlaylistTracks(List<DJucedTracksTable> tracksData, List<string> trackIds)
        {
            // The result keeps tracks-table order, not row order. A path listed twice yields one
            // track, and paths with no matching track are dropped.
            return tracksData.Where(x => trackIds.Contains(x.AbsolutePath)).ToList();
        }
    }
}
