/*
 * Turns a JSON array of play-history entries into a list holding one playlist, whose tracks take
 * each entry's title, album and artist. It returns false and leaves the result null if the token
 * is not an array, if TryParseNode cannot read the entries, or if the array is empty.
 */
using IxmeRen.Lib.Json.Helpers;
using IxmeRen.Lib.Json.Models;
using IxmeRen.Lib.Json.TrackModels;
using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.Json.Parsers;

public class SpotifyPlayHistoryParser : IJsonParser<DefaultPlayListModel>
{
    public bool TryParse(JToken jtoken, out List<DefaultPlayListModel>? playlists)
    {
        playlists = null;

        if (jtoken.Type != JTokenType.Array)
        {
            return false;
        }

        if (!jtoken.TryParseNode(out List<SpotifyPlayHistoryTrackModel>? nodes))
        {
            return false;
        }

        if (nodes.Count == 0)
        {
            return false;
        }
        
        // All entries go into the single playlist in array order, and each entry's Time value is
        // dropped.
        playlists = new List<DefaultPlayListModel>
        {
            new DefaultPlayListModel
            {
                Tracks = nodes.Select(item => new TrackModel
                {
                    Title = item.Title,
                    Album = item.Album,
                    Artist = item.Artist
                }).ToList()
            }
        };

        return true;
    }

}
