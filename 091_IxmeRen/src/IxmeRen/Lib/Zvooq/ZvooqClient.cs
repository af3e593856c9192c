/*
 * Holds the Zvooq client's login state and its read calls for playlists. LoginToZvooq posts the
 * credentials, then keeps the returned auth token in _auth and the email in Username. Every other
 * request shown sends _auth as both its token header and its device header, so login must come
 * first. GetPlaylists flattens the user's playlists into PlaylistInfo records. GetPlaylistById
 * maps one playlist's tracks and artist names into a PlaylistFull.
 */
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Abstractions.RestSharp;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace IxmeRen.Lib.Zvooq;

public partial class ZvooqClient
{
    /// <summary>
    /// Null until LoginToZvooq completes; IsAuthenticated and AuthToken both read it.
    /// </summary>
    private string _auth;
    public string AuthToken
    {
        get => _auth;
        private set => _auth = value;
    }
    public string Username { get; private set; }

    /// <summary>
    /// A null or empty email or password throws ArgumentNullException before any request is sent.
    /// Both auth and sauth are read from result, but only the auth value is kept. The returned
    /// value is true whenever the method gets this far, since loginResult was just constructed.
    /// </summary>
    public async Task<bool> LoginToZvooq(string email, string password)
    {
        if(string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password)) throw new ArgumentNullException();
        var dataToSend = new Dictionary<string, string>
        {
            { "email", email},
            { "password", password},
        };
        var request = RestSharpRequest.RequestPrepare(Endpoints.LoginOrRegister, Method.Post)
            .WithUrlencodedBody(dataToSend);
        var response = await RestSharpRequest.ApiActionAsync<ZvooqResponse>(request);
        
        var loginResult = new Login()
        {
            Auth = response.result.auth.value,
            SAuth = response.result.sauth.value,
        };
        _auth = loginResult.Auth;
        Username = email;
        return loginResult != null;
    }

    /// <summary>
    /// Checks only that a token is held, not that the server still accepts it.
    /// </summary>
    public bool IsAuthenticated()
    {
        return _auth != null;
    }

    /// <summary>
    /// Requests the user's playlists and copies each object under result.playlists, in response
    /// order, into an array sized to the object's count. Scalar fields use camelCase keys;
    /// contributors and invited are copied as strings and trackIds as ints. The image object is not
    /// read here.
    /// </summary>
    public async Task<Playlist> GetPlaylists()
    {
        var headers = new Dictionary<string, string>()
        {
            { "X-AUTH-TOKEN", _auth },
            { "X-DEVICE-ID", _auth },
        };
        var request = RestSharpRequest.RequestPrepare(Endpoints.Playlist, Method.Get)
            .WithHeaders(headers);
        var response = await RestSharpRequest.ApiActionAsync<ZvooqResponse>(request);
        var jsonObj = response.result.playlists;
        var list = new PlaylistInfo[jsonObj.Count];
        var count = 0;
        foreach (var item in jsonObj)
        {
            var playlistInfo = new PlaylistInfo();
            var lastItem = item.Value;

            playlistInfo.IsPublic = lastItem.Value<bool>("isPublic");
            playlistInfo.UserId = lastItem.Value<int>("userId");
            playlistInfo.Date = lastItem.Value<DateTime>("date");
            playlistInfo.Duration = lastItem.Value<int>("duration");
            playlistInfo.PlaylistId = lastItem.Value<int>("id");
            playlistInfo.IsDeleted = lastItem.Value<bool>("isDeleted");
            playlistInfo.Name = lastItem.Value<string>("name");
            playlistInfo.IsFavorite = lastItem.Value<bool>("isFavorite");
            playlistInfo.Description = lastItem.Value<string>("description");
            
            var contributors = lastItem.Value<JArray>("contributors");
            playlistInfo.Contributors = new string[contributors.Count];
            for(var i = 0; i < contributors.Count; i++)
            {
                playlistInfo.Contributors[i] = 
                    contributors[i].Value<string>();
            }
            
            var invited = lastItem.Value<JArray>("invited");
            playlistInfo.Invited = new string[invited.Count];
            for(var i = 0; i < invited.Count; i++)
            {
                playlistInfo.Invited[i] =
                    invited[i].Value<string>();
            }
            
            playlistInfo.TrackCount = lastItem.Value<int>("trackCount");
            
            var trackIds = lastItem.Value<JArray>("trackIds");
            playlistInfo.TrackIds = new int[trackIds.Count];
            for(var i = 0; i < trackIds.Count; i++)
            {
                playlistInfo.TrackIds[i] = 
                    trackIds[i].Value<int>();
            }
            
            
            playlistInfo.SubscribersCount = lastItem.Value<int>("subscribersCount");

            list[count] = playlistInfo;
            count++;
        }
        return new Playlist(){Playlists = list}; 
    }
    
    /// <summary>
    /// Fetches one playlist as a generic JObject result. A null response yields a PlaylistFull with
    /// an empty TrackInfo array and an empty ArtistInfo. Otherwise tracks come from the keyed
    /// tracks object and artists from the keyed names object, and ReleaseInfo and PlaylistInfo are
    /// left unset.
    /// </summary>
    public async Task<PlaylistFull> GetPlaylistById(int playlistId)
    {
        var headers = new Dictionary<string, string>()
        {
            { "X-AUTH-TOKEN", _auth },
            { "X-DEVICE-ID", _auth },
        };
        var request = RestSharpRequest.RequestPrepare(Endpoints.GetPlaylistById(playlistId), Method.Get)
            .WithHeaders(headers);
        var response = await RestSharpRequest.ApiActionAsync<ZvooqResponse<JObject>>(request);
        
        if (response == null)
        {
            return new PlaylistFull()
            {
                TrackInfo = Array.Empty<TrackInfo>()
            };
        }
        var result = response.result;

        var resultPlaylist = new PlaylistFull();

        // Start tracks
        var tracks = result.Value<JObject>("tracks");
        // The array is sized from the object's count and filled in enumeration order.
        resultPlaylist.TrackInfo = new TrackInfo[tracks.Count];
        var count = 0;
        foreach (var track in tracks)
        {
            var trackItem = new TrackInfo();
            var trackValues = track.Value.Value<JObject>();

            var artistNames = trackValues.Value<JArray>("artistNames");
            // Here artistNames holds integer values, unlike the string artist_names of search
            // results.
            trackItem.ArtistName = new int[artistNames.Count];
            for (var i = 0; i < artistNames.Count; i++)
            {
                trackItem.ArtistName[i] = artistNames[i].Value<int>();
            }
            trackItem.ReleaseId = trackValues.Value<int>("releaseId");
            trackItem.Name = trackValues.Value<string>("name");
            trackItem.Artist = trackValues.Value<string>("artist");
            trackItem.Duration = trackValues.Value<int>("duration");
            trackItem.Position = trackValues.Value<int>("position");
            trackItem.Price = trackValues.Value<int>("price");
            trackItem.Id = trackValues.Value<int>("id");
            trackItem.Availability = trackValues.Value<int>("availability");
                
            resultPlaylist.TrackInfo[count] = trackItem;
            count++;
        }
        
        
        // Start ArtistInfo
        var artists = result.Value<JObject>("names");
        count = 0;
        // Each artist is stored under the JSON key it had inside names, so lookups must use that
        // key rather than the Id field.
        foreach (var artist in artists)
        {
            var artistValues = artist.Value.Value<JObject>();
            var artistItem = new ArtistInfo();
            artistItem.Id = artistValues.Value<int>("id");
            artistItem.HasPage = artistValues.Value<bool>("hasPage");
            artistItem.Name = artistValues.Value<string>("value");

            var imageItem = new ImageInfo();
            var artistImage = artistValues.Value<JObject>("image");
            // An artist without an image object still gets an ImageInfo, left with null strings
            // and zero width and height.
            if (artistImage != null)
            {
                imageItem.Src = artistImage.Value<string>("src");
                imageItem.Pallete = artistImage.Value<string>("palette");
                imageItem.PaletteBottom = artistImage.Value<string>("palette_bottom");
                imageItem.Width = artistImage.Value<int>("w");
                imageItem.Height = artistImage.Value<int>("h");
            }

            artistItem.Image = imageItem;
            resultPlaylist.ArtistInfo.Add(artist.Key, artistItem);
            count++;
        }
        
        return resultPlaylist;
    }
} 
