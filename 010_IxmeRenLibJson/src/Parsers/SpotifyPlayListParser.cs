/*
 * Accepts a single playlist node with "name" and "items" and turns it into one titled
 * DefaultPlayListModel. Only entries that contain a track are kept.
 */
using Newtonsoft.Json.Linq;
using IxmeRen.Lib.Json.Helpers;
using IxmeRen.Lib.Json.Models;
using IxmeRen.Lib.Json.TrackModels;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Lib.Json.Parsers
{
    public class SpotifyPlayListParser : IJsonParser<DefaultPlayListModel>
    {
        public bool TryParse(JToken jtoken, out List<DefaultPlayListModel> playlists)
        {
            playlists = null;

            // A node holding several playlists does not match here, so that case is left to
            // MySpotifyPlaylistsParser.
            if (!TryParseHelper.TryParseNode(jtoken, out SpotifyPlayListModel result))
            {
                return false;
            }

            // An entry with no "track" object (a podcast episode) is left out.
            List<SpotifyTrackModel> items = result.Items.Select(item =>
            {
                // An item's nested "track" must include "trackName" if present, or deserialization
                // of the whole node fails.
                return item.TrackModel;
            }).Where(track => track != null).ToList();

            // For example, a playlist of three podcast entries yields zero tracks and is rejected,
            // unlike the handling in MySpotifyPlaylistsParser.
            if (items.Count == 0)
            {
                return false;
            }

            playlists = new();
            playlists.Add(new DefaultPlayListModel
            {
                Title = result.Title,
                Tracks = items.Select(item =>
                {
                    // The trackUri is not copied, because TrackModel has no field for it.
                    return new TrackModel
                    {
                        Title = item.Title,
                        Album = item.Album,
                        Artist = item.Artist,
                    };
                }).ToList()
            });

            return true;
        }
    }
}
