/*
 * Reads, adds to and searches a user's tracks on the Wynk web service. Every request follows one
 * pattern: a signing string of the HTTP method, path and query (plus the JSON body for POST) is
 * signed with HMACSHA1 keyed by the access token, and the result goes into the headers of the call
 * made through WynkApiClient. Favorites live in the playlist whose id is the user id with
 * "_liked_songs" appended.
 */
using IxmeRen.Lib.WynkMusic.Endpoints.Abstractions;
using IxmeRen.Lib.WynkMusic.Model;
using IxmeRen.Lib.WynkMusic.Model.RequestModels;
using IxmeRen.Lib.WynkMusic.Model.ResponseModels;

namespace IxmeRen.Lib.WynkMusic.Endpoints;

public class TrackEndpoint : BaseEndpoint, ITrackEndpoint
{
    public TrackEndpoint(UserInfo userInfo): base(userInfo)
    {
    }

    public async Task<IEnumerable<Track>> GetFavoritesAsync()
    {
        List<Track> tracks = new();
        int         offset = 0;

        int totalTracks;
        
        do
        {
            string url = $"GET/usercontent/v4/user/playlist?playlistId={UserInfo.UserId}_liked_songs&count={CountTracksOnPage}&offset={offset}&lang=en";
            var uri = new Uri($"https://usercontent.wynk.in/usercontent/v4/user/playlist?playlistId={UserInfo.UserId}_liked_songs&count={CountTracksOnPage}&offset={offset}&lang=en");

            string                               code     = HMACSHA1(url, UserInfo.AccessToken);

            LikedSongsResponseModel responce = await WynkApiClient
                .ApiActionAsync<LikedSongsResponseModel>(uri, 
                    RestSharp.Method.Get,
                    GetHeaders(code)
                    )
                .ConfigureAwait(false);

            // Total is re-read from each page and compared with the next offset using >=; with
            // pages of 50 and a total of 120, offsets 0, 50 and 100 are fetched, and a total of
            // exactly 100 still fetches a page at offset 100.
            totalTracks                   = responce.Total;
            
            tracks.AddRange(ConvertToListOfTracks(responce.Items));
            
            offset += CountTracksOnPage;
        } while(totalTracks >= offset);
        

        return tracks;
    }

    public Task AddTracksToFavoritesAsync(string idTrack)
    {
        AddSongsRequestModel addSongsToMyPlaylist = new AddSongsRequestModel()
        {
            Pid = UserInfo.UserId + "_liked_songs",
            IsPublic    = false,
            Title = "Liked Songs",

            SongsId =  
                new List<string> () 
                {
                    idTrack
                }
        };

        // The serialized one-element array is appended to the signed text, so the signature covers
        // the body as well as the path.
        var songRequest = Shared.Json.JsonSerializer.Serialize((object)new[] { addSongsToMyPlaylist });

        var url = "POST/usercontent/v4/user/user-playlist" + songRequest;
        var url2 = new Uri($"https://usercontent.wynk.in/usercontent/v4/user/user-playlist");

        string code  = HMACSHA1(url, UserInfo.AccessToken);

        // The same array is passed as the body; the typed response is returned only as a plain
        // Task, so callers receive no result.
        return WynkApiClient.ApiActionAsync<SearchResultResponseModel>(url2, RestSharp.Method.Post,
            new[] { addSongsToMyPlaylist }, GetHeaders(code));

    }
    

    public async Task<IEnumerable<Track>> SearchTrackAsync(string titleTrack)
    {
        // The title goes into the signed string and the uri escaped the same way, so both carry the same
        // text.
        string query = Uri.EscapeDataString(titleTrack);
        // Only the first 50 song results, in English and Hindi, are requested; no further pages
        // are fetched.
        string url = $"GET/music/v3/search?q={query}&filter=SONG&count=50&offset=0&contentLangs=en,hi";
        var uri = new Uri($"https://search.wynk.in/music/v3/search?q={query}&filter=SONG&count=50&offset=0&contentLangs=en,hi");

        string                               code     = HMACSHA1(url, UserInfo.AccessToken);

        var responce = await WynkApiClient.ApiActionAsync<SearchItemResponseModel>(uri, 
            RestSharp.Method.Get, 
            GetHeaders(code)
        ).ConfigureAwait(false);

        // A null response or null Items gives an empty list; otherwise the mapping is deferred and
        // runs only when the caller enumerates it.
        if (responce?.Items != null)
            return responce.Items.Select(x => new Track()
            {
                Id = x.Id,
                Title = x.Title,
                Artist = x.Artist,
                Duration = x.Duration
            });
        else
            return new List<Track> ();

    }
}
