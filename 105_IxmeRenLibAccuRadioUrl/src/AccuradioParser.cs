/*
 * Builds a playlist from a channel URL. The last path segment of the URL is taken as the channel
 * id. That id is used first to fetch the channel details, and then to poll the track endpoint
 * again and again. Polling collects distinct tracks until a count cap is reached or too many
 * rounds add nothing new.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.AccuRadioUrl.Models;
using IxmeRen.Lib.AccuRadioUrl.Models.ResponseModels;
using RestSharp;

namespace IxmeRen.Lib.AccuRadioUrl;

public static class AccuRadioParser
{
    public static async Task<Playlist> GetPlaylistAsync(string url)
    {
        // A URL ending in "/jazz" gives "jazz"; new Uri throws on a relative or malformed string.
        var playlistId = new Uri(url).Segments.Last();

        var playlistDetails = await RestSharpRequest.ApiActionAsync<PlaylistDetails>(
            new RestRequest($"{Constants.BaseUrl}c/m/json/channel/{{playlistId}}/")
                .AddUrlSegment("playlistId", playlistId)
                .AddQueryParameter("details", "true"));

        return new Playlist
        {
            Tracks = await GetTracksByPlaylistIdAsync(playlistId, Constants.MaxTracksCount),
            PlaylistDetails = playlistDetails
        };
    }

    private static async Task<List<Track>> GetTracksByPlaylistIdAsync(string id, int maxCount)
    {
        // Tracks that come back in several polls collapse here, because Track equality uses only
        // the title.
        var tracks = new HashSet<Track>();

        var request = new RestRequest($"{Constants.BaseUrl}playlist/json/{id}/")
            .AddUrlSegment("id", id)
            .AddQueryParameter("intro", "false");

        var noNewTracksInARow = 0;

        // Each poll sends the same request, and every new track in a batch is added, so the result
        // can end above maxCount.
        while(tracks.Count < maxCount)
        {
            var parsedTracks = await RestSharpRequest.ApiActionAsync<List<Track>>(request);

            var prevLength = tracks.Count;

            foreach(var track in parsedTracks.Where(o => o.Title != "sweeper"))
            {
                tracks.Add(track);
            }

            if(prevLength == tracks.Count)
            {
                // This is checked before the increment, so with a limit of 5 the sixth round that
                // adds nothing ends the loop; such rounds are counted over the whole loop.
                if(noNewTracksInARow == Constants.NoMoreTracksAddedInARowCount) break;
                
                noNewTracksInARow++;
            }
        }

        return tracks.ToList();
    }
}
