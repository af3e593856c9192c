/*
 * Searches tracks and edits playlists over the Zvooq HTTP API, sending the token from an earlier
 * login as both the X-AUTH-TOKEN and X-DEVICE-ID headers on each call. Requests are built through
 * RestSharpRequest with URLs from Endpoints and sent with ApiActionAsync, and JSON results are
 * read from the keyed JObjects inside ZvooqResponse.result. The higher-level calls reuse the lower
 * ones: ImportTracksToPlaylistAsync runs SearchTrack and then AddTrackToPlaylist for each name.
 * RemoveTrackFromPlaylist reads GetPlaylists before it posts a new track list. Every request is
 * awaited before the next one starts.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace IxmeRen.Lib.Zvooq;
public partial class ZvooqClient
{
    /// <summary>
    /// Reads result.tracks, a JSON object whose values are track records with snake_case keys, and
    /// maps each record to a Track; when the response carries no tracks, the list is empty. The
    /// keyword is escaped here because Endpoints.SearchTrack inserts it verbatim, so a query such
    /// as "a&amp;b" stays a single parameter.
    /// </summary>
    public async Task<List<Track>> SearchTrack(string keyword, int limit = 1)
    {
        var headers = new Dictionary<string, string>()
        {
            { "X-AUTH-TOKEN", _auth },
            { "X-DEVICE-ID", _auth },
        };
        var request = RestSharpRequest.RequestPrepare(Endpoints.SearchTrack(Uri.EscapeDataString(keyword), limit),
            Method.Get).WithHeaders(headers);
        var searchRes = await RestSharpRequest.ApiActionAsync<ZvooqResponse>(request);
        var tracks = searchRes.result.tracks;

        var tracksRes = new List<Track>();
        if (tracks != null)
        {
            foreach (var item in tracks)
            {
                var track = new Track();

                var values = item.Value.Value<JObject>();
            
                // artist_names is copied element by element into a string array of the same
                // length.
                var artistsNames = values.Value<JArray>("artist_names");
                track.ArtistsName = new string[artistsNames.Count];
                for (var i = 0; i < artistsNames.Count; i++)
                {
                    track.ArtistsName[i] = artistsNames[i].Value<string>();
                }
                track.AlbumId = values.Value<int>("release_id");
                track.Album = values.Value<string>("release_title");
                track.Title = values.Value<string>("title");
                track.Duration = values.Value<int>("duration");
                track.Position = values.Value<int>("position");
                track.Price = values.Value<int>("price");
                track.Id = values.Value<int>("id");
                track.Availability = values.Value<int>("availability");
                tracksRes.Add(track);
            }
        }

        return tracksRes.ToList();
    }

    /// <summary>
    /// A call with only a keyword binds to this overload rather than to the optional parameter
    /// above, so it asks for 5 results, not 1.
    /// </summary>
    public Task<List<Track>> SearchTrack(string keyword)
    {
        return SearchTrack(keyword, 5);
    }

    public async Task AddTrackToPlaylist(int playlistId, int trackId)
    {
        var headers = new Dictionary<string, string>()
        {
            { "X-AUTH-TOKEN", _auth },
            { "X-DEVICE-ID", _auth },
        };
        var dataToSend = new Dictionary<string, string>
        {
            { "track_id", trackId.ToString()},
        };
        var request = RestSharpRequest.RequestPrepare(Endpoints.AddTrackToPlaylist(playlistId), 
                Method.Post)
            .WithHeaders(headers)
            .WithUrlencodedBody(dataToSend);
        await RestSharpRequest.ApiActionAsync<object>(request);
    }
    
    /// <summary>
    /// Adds the ids one POST at a time, in list order. If a call throws, the remaining ids are not
    /// sent, and a duplicate id is posted again.
    /// </summary>
    public async Task AddTrackToPlaylist(int playlistId, List<int> trackIds)
    {
        foreach (var trackId in trackIds)
        {
            await AddTrackToPlaylist(playlistId, trackId);
        }
    }
    
    /// <summary>
    /// Each name costs one search with limit 1 and, if anything matched, one add of the top hit.
    /// Names without a match are skipped without notice, so the playlist can end up with fewer
    /// tracks than names.
    /// </summary>
    public async Task ImportTracksToPlaylistAsync(int playlistId, string[] trackName)
    {
        for (int i = 0; i < trackName.Length; i++)
        {
            var track = await SearchTrack(trackName[i], 1);
            if (track.Count != 0)
            {
                var trackId = track[0].Id;
                await AddTrackToPlaylist(playlistId, trackId);
            }
        }
    }

    /// <summary>
    /// Posts the name with an empty track list and the current Unix time in seconds, then maps the
    /// playlist objects in the reply. Each pass overwrites PlaylistInfo, so when there are several
    /// entries the last one is kept. TrackInfo stays null and ArtistInfo stays empty.
    /// </summary>
    public async Task<PlaylistFull> CreatePlaylist(string name)
    {
        var timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        
        var headers = new Dictionary<string, string>()
        {
            { "X-AUTH-TOKEN", _auth },
            { "X-DEVICE-ID", _auth },
        };
        var dataToSend = new Dictionary<string, string>
        {
            { "name", name},
            { "track_list", "[]"},
            { "_timestamp", timestamp.ToString()},
        };
        var request = RestSharpRequest.RequestPrepare(Endpoints.Playlist, 
                Method.Post)
            .WithUrlencodedBody(dataToSend)
            .WithHeaders(headers);
        var response = await RestSharpRequest.ApiActionAsync<ZvooqResponse>(request);
        var playlists = response.result.playlists;
        
        var resultPlaylist = new PlaylistFull();
        var count = 0;
        foreach (var item in playlists)
        {
            var result = item.Value.Value<JObject>();
            var playlistInfo = new PlaylistInfo();
            
            playlistInfo.Description = result.Value<string>("description");
            var contributors = result.Value<JArray>("contributors");
            playlistInfo.Contributors = new string[contributors.Count];
            for (var i = 0; i < contributors.Count; i++)
            {
                playlistInfo.Contributors[i] = contributors[i].Value<string>();
            }

            var image = new Image();
            // Unlike GetPlaylists, this path also reads the image object, into the lowercase Image
            // type.
            var imageVal = result.Value<JObject>("image");
            image.src = imageVal.Value<string>("src");
            image.palette = imageVal.Value<string>("palette");
            image.paletteBottom = imageVal.Value<string>("palette_bottom");
            playlistInfo.Image = image;
            
            playlistInfo.IsPublic = result.Value<bool>("isPublic");
            playlistInfo.UserId = result.Value<int>("userId");
            playlistInfo.Date = result.Value<DateTime>("date");
            playlistInfo.Duration = result.Value<int>("duration");
            playlistInfo.PlaylistId = result.Value<int>("id");
            playlistInfo.IsDeleted = result.Value<bool>("isDeleted");
            playlistInfo.Name = result.Value<string>("name");
            
            playlistInfo.IsFavorite = result.Value<bool>("isFavorite");
            var invited = result.Value<JArray>("invited");
            playlistInfo.Invited = new string[invited.Count];
            for(var i = 0; i < invited.Count; i++)
            {
                playlistInfo.Invited[i] = invited[i].Value<string>();
            }
            playlistInfo.TrackCount = result.Value<int>("trackCount");
            var trackIds = result.Value<JArray>("trackIds");
            playlistInfo.TrackIds = new int[trackIds.Count];
            
            for(var i = 0; i < trackIds.Count; i++)
            {
                playlistInfo.TrackIds[i] =
                    trackIds[i].Value<int>();
            }
            
            playlistInfo.SubscribersCount = result.Value<int>("subscribersCount");

            count++;
            resultPlaylist.PlaylistInfo = playlistInfo;
        }
        
        return resultPlaylist; 
    }

    public async Task RemoveTrackFromPlaylist(int playlistId, int trackId)
    {
        // The track ids come from the user's playlist list, as GetPlaylistById leaves PlaylistInfo unset.
        var playlist = (await GetPlaylists()).Playlists.First(p => p.PlaylistId == playlistId);
        
        // Drops every occurrence of trackId and posts the remainder as the full list. For ids [5,
        // 7, 5] and trackId 5 the body carries track_list=[7], and removing the only track sends
        // []. First throws if no playlist in the list has this id.
        var outVal = playlist.TrackIds.Where(val => val != trackId).ToArray();
        var timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        
        var headers = new Dictionary<string, string>()
        {
            { "X-AUTH-TOKEN", _auth },
            { "X-DEVICE-ID", _auth },
        };
        var dataToSend = new Dictionary<string, string>
        {
            { "track_list", "[" + string.Join(',', outVal.Select(val => val.ToString())) + "]" },
            { "_timestamp", timestamp.ToString() },
        };
        var request = RestSharpRequest.RequestPrepare(Endpoints.GetPlaylistById(playlistId), 
                Method.Post)
            .WithUrlencodedBody(dataToSend)
            .WithHeaders(headers);
        await RestSharpRequest.ApiActionAsync<object>(request);
    }

    /// <summary>
    /// The deletion goes out as a GET whose query string carries _method=DELETE.
    /// </summary>
    public async Task RemovePlaylist(int playlistId)
    {
        var headers = new Dictionary<string, string>()
        {
            { "X-AUTH-TOKEN", _auth },
            { "X-DEVICE-ID", _auth },
        };
        var request = RestSharpRequest.RequestPrepare(Endpoints.DeletePlaylistById(playlistId), 
                Method.Get)
            .WithHeaders(headers);
        await RestSharpRequest.ApiActionAsync<ZvooqResponse<JObject>>(request); 
    }
}
