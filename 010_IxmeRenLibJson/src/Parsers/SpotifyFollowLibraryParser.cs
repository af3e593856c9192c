/*
 * Accepts a node with a "tracks" array of followed tracks and maps them into one untitled
 * DefaultPlayListModel.
 */
using Newtonsoft.Json.Linq;
using IxmeRen.Lib.Json.Helpers;
using IxmeRen.Lib.Json.Models;
using IxmeRen.Lib.Json.TrackModels;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Lib.Json.Parsers
{
    public class SpotifyFollowLibraryParser : IJsonParser<DefaultPlayListModel>
    {
        public bool TryParse(JToken jtoken, out List<DefaultPlayListModel> playlists)
        {
            playlists = null;

            // Each entry must have a "track" key, which is read as the title.
            if (!TryParseHelper.TryParseNode(jtoken, out SpotifyFollowLibraryModel result))
            {
                return false;
            }

            // An empty "tracks" list is rejected, so no empty playlist is produced.
            if (result.Tracks.Count == 0)
            {
                return false;
            }

            playlists = new();
            // Title stays null. Only title, album and artist are copied, so the URI is dropped.
            playlists.Add(new DefaultPlayListModel
            {
                Tracks = result.Tracks.Select(item =>
                {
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
