/*
 * Accepts a node that is a bare array of TrackModel objects and wraps it in a single untitled
 * playlist.
 */
using Newtonsoft.Json.Linq;
using IxmeRen.Lib.Json.Helpers;
using System.Collections.Generic;
using System.Linq;
using IxmeRen.Lib.Json.Models;
using IxmeRen.Lib.Json.TrackModels;

namespace IxmeRen.Lib.Json.Parsers
{
    public class DefaultPlayListParser : IJsonParser<DefaultPlayListModel>
    {
        public bool TryParse(JToken jtoken, out List<DefaultPlayListModel> playlists)
        {
            playlists = null;

            // Only a node that deserializes as List<TrackModel> passes. Each entry then needs a
            // "title".
            if (!TryParseHelper.TryParseNode(jtoken, out List<TrackModel> tracksResult))
            {
                return false;
            }

            // An empty array is rejected, so RecursiveParse keeps searching instead of recording
            // an empty playlist.
            if (tracksResult.Count == 0)
            {
                return false;
            }

            // Title stays null, because a bare array carries no name.
            DefaultPlayListModel playlist = new()
            {
                Tracks = tracksResult.ToList(),
            };

            if (playlist.Tracks.Count > 0)
            {
                playlists = new();
                playlists.Add(playlist);
                return true;
            }

            return false;
        }
    }
}
