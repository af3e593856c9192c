/*
 * Accepts a node holding a "playlists" array and converts each playlist into DefaultPlayListModel.
 * It can return several playlists from one node.
 */
using Newtonsoft.Json.Linq;
using IxmeRen.Lib.Json.Helpers;
using IxmeRen.Lib.Json.Models;
using IxmeRen.Lib.Json.TrackModels;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Lib.Json.Parsers
{
    public class MySpotifyPlaylistsParser : IJsonParser<DefaultPlayListModel>
    {
        public bool TryParse(JToken jtoken, out List<DefaultPlayListModel> playlists)
        {
            playlists = null;

            // Deserialization requires "playlists", and each entry needs "name" and "items",
            // otherwise the whole node is rejected.
            if (!TryParseHelper.TryParseNode(jtoken, out MySpotifyPlaylistsModel result))
            {
                return false;
            }

            playlists = new();

            foreach (SpotifyPlayListModel item in result.Playlists)
            {
                // Playlists with no items are skipped. A playlist whose items all lack a track
                // still passes this check, so it is added with an empty Tracks list.
                if (item.Items.Count > 0)
                {
                    playlists.Add(new DefaultPlayListModel
                    {
                        Title = item.Title,
                        // An entry with no "track" object (a podcast episode) is left out.
                        Tracks = item.Items.Where(item => item.TrackModel != null).Select(item =>
                        {
                            // Only title, album and artist are carried over, so the track URI is
                            // dropped.
                            return new TrackModel
                            {
                                Title = item.TrackModel.Title,
                                Album = item.TrackModel.Album,
                                Artist = item.TrackModel.Artist,
                            };
                        }).ToList()
                    });
                }
            }

            // If every playlist was skipped, the out value is reset to null and false is returned,
            // so the caller keeps searching the children.
            if (playlists.Count == 0)
            {
                playlists = null;
                return false;
            }

            return true;
        }
    }
}
