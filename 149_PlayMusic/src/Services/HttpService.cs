/*
 * Calls the music API over HTTP and turns each response into model objects or simple values. Every
 * request goes through PostAsync or GetAsync, which build a new HttpClient per call and turn
 * transport failures into synthetic status codes. Authorized calls read the device id and access
 * token from GMusicAppModel.AuthCredentials, so PerformCredentials must succeed before they are
 * called. The public methods catch every exception. The feed methods report failure as a
 * KindResponse status, while the others return an empty object, an empty list or string.Empty.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PlayMusic.Additional;
using PlayMusic.Models;
using PlayMusic.Models.ResponseData;
using PlayMusic.Models.ResponseModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace PlayMusic.Services
{
  public class HttpService
  {
    /// <summary>
    /// OAuth credentials updated. If there is a code for granting access, it will also be updated
    /// </summary>
    public static async Task<bool> PerformCredentials( string oauth_code = "", string refresh_token = "" )
    {
      try
      {
        // The grant depends on whether oauth_code is empty. PerformCredentials("abc") sends
        // grant_type=authorization_code and code=abc, while PerformCredentials("") sends
        // grant_type=refresh_token with the stored AuthCredentials.RefreshToken.
        FormUrlEncodedContent content = new FormUrlEncodedContent( new[]
        {
          new KeyValuePair<string, string>( "client_id", GMusicAppModel.ClientID ),
          new KeyValuePair<string, string>( "client_secret", GMusicAppModel.ClientSecret ),
          new KeyValuePair<string, string>( "grant_type", oauth_code == string.Empty ? "refresh_token" : "authorization_code" ),
          new KeyValuePair<string, string>( "redirect_uri", GMusicAppModel.RedirectURI ),
          new KeyValuePair<string, string>( oauth_code == string.Empty ? "refresh_token" : "code", oauth_code == string.Empty ?
            GMusicAppModel.AuthCredentials.RefreshToken : oauth_code ),
          new KeyValuePair<string, string>( "scope", GMusicAppModel.Scope ),
        } );

        // The empty endpoint posts to OAuthTokenUrl itself, and without the authorization headers.
        HttpResponseMessage response = await PostAsync( GMusicAppModel.OAuthTokenUrl, "", content );
        if ( response.StatusCode == HttpStatusCode.OK )
        {
          string jsonString = await response.Content.ReadAsStringAsync();
          AuthResponse authResponse = JsonConvert.DeserializeObject<AuthResponse>( jsonString );
          if ( authResponse != null )
          {
            // Fields are written into the existing credentials object rather than replacing it, so
            // a DeviceId set earlier by SetDeviceId survives a refresh.
            GMusicAppModel.AuthCredentials.AccessToken = authResponse.AccessToken;
            // A refresh response may carry no refresh token, and then the stored one is kept.
            if ( !string.IsNullOrEmpty( authResponse.RefreshToken ) )
              GMusicAppModel.AuthCredentials.RefreshToken = authResponse.RefreshToken;
            GMusicAppModel.AuthCredentials.ExpiresIn = authResponse.ExpiresIn;
            return true;
          }
        }
      }
      catch ( JsonReaderException )
      {
        return false;
      }
      catch ( Exception )
      {
        return false;
      }
      // Reached on any non-OK status or a null deserialization result.
      return false;
    }

    public static async Task<KindResponse> GetTracks()
    {
      try
      {
        // The feed is requested by a POST with no body.
        HttpResponseMessage response = await PostAsync(
         GMusicAppModel.GoogleMusicApiUrl, "trackfeed?tier=fr&dv=0&hl=en_US", null, isSetHeaderToken : true );
        if ( response.StatusCode == HttpStatusCode.OK )
        {
          string jsonString = await response.Content.ReadAsStringAsync();
          KindResponse responseTracks = JsonConvert.DeserializeObject<KindResponse>( jsonString );
          // Data is re-serialized and parsed so that its "items" array can be read as typed
          // tracks. A missing "items" throws, and the catch turns that into NoContent.
          var trackData = JObject.Parse( responseTracks.Data.ToString() );
          var tracks = trackData["items"].ToObject<List<TrackData>>();
          responseTracks.StatusCode = HttpStatusCode.OK;
          // DataItems is stored as List<object> so that one KindResponse type can carry tracks,
          // playlists or entries; callers cast the items back.
          responseTracks.DataItems = new List<object>( tracks );
          return responseTracks;
        }
        else
        {
          // Non-OK statuses, such as NotFound or Unauthorized, are passed on so callers can tell
          // them apart from empty success.
          return new KindResponse { StatusCode = response.StatusCode };
        }
      }
      catch ( JsonReaderException )
      {
        // Parse and other failures are reported as NoContent, which GMusic treats as an empty
        // success.
        return new KindResponse { StatusCode = HttpStatusCode.NoContent };
      }
      catch ( Exception )
      {
        return new KindResponse { StatusCode = HttpStatusCode.NoContent };
      }
      return new KindResponse { StatusCode = HttpStatusCode.NoContent };
    }

    public static async Task<AlbumData> GetAlbum( string albumId )
    {
      try
      {
        HttpResponseMessage response = await GetAsync(
          GMusicAppModel.GoogleMusicApiUrl, "fetchalbum?tier=fr&dv=0&hl=en_US&include-tracks=true&nid=" + albumId, isSetHeaderToken : true );
        // An OK response gives the deserialized album. NotFound or any other status gives an empty
        // AlbumData, through the return at the end of the method.
        if ( response.StatusCode == HttpStatusCode.OK )
        {
          string jsonString = await response.Content.ReadAsStringAsync();
          AlbumData albumData = JsonConvert.DeserializeObject<AlbumData>( jsonString );
          return albumData;
        }
        else if ( response.StatusCode == HttpStatusCode.NotFound )
        {
          return new AlbumData();
        }
      }
      catch ( JsonReaderException )
      {
        return new AlbumData();
      }
      catch ( Exception )
      {
        return new AlbumData();
      }
      return new AlbumData();
    }

    public static async Task<ArtistData> GetArtist( string artistId )
    {
      try
      {
        // Like GetAlbum, but it asks for the artist with include-albums=true, and every failure
        // gives an empty ArtistData.
        HttpResponseMessage response = await GetAsync(
          GMusicAppModel.GoogleMusicApiUrl, "fetchartist?tier=fr&dv=0&hl=en_US&include-albums=true&nid=" + artistId, isSetHeaderToken : true );
        if ( response.StatusCode == HttpStatusCode.OK )
        {
          string jsonString = await response.Content.ReadAsStringAsync();
          ArtistData artistData = JsonConvert.DeserializeObject<ArtistData>( jsonString );
          return artistData;
        }
        else if ( response.StatusCode == HttpStatusCode.NotFound )
        {
          return new ArtistData();
        }
      }
      catch ( JsonReaderException )
      {
        return new ArtistData();
      }
      catch ( Exception )
      {
        return new ArtistData();
      }
      return new ArtistData();
    }

    public static async Task<KindResponse> GetPlaylists()
    {
      try
      {
        // Follows the same pattern as GetTracks, with the "items" array read as PlaylistData.
        HttpResponseMessage response = await PostAsync(
         GMusicAppModel.GoogleMusicApiUrl, "playlistfeed?tier=fr&dv=0&hl=en_US", null, isSetHeaderToken : true );
        if ( response.StatusCode == HttpStatusCode.OK )
        {
          string jsonString = await response.Content.ReadAsStringAsync();
          KindResponse responsePlaylist = JsonConvert.DeserializeObject<KindResponse>( jsonString );
          var playlistData = JObject.Parse( responsePlaylist.Data.ToString() );
          var playlist = playlistData["items"].ToObject<List<PlaylistData>>();
          responsePlaylist.StatusCode = HttpStatusCode.OK;
          responsePlaylist.DataItems = new List<object>( playlist );
          return responsePlaylist;
        }
        else
        {
          return new KindResponse { StatusCode = response.StatusCode };
        }
      }
      catch ( JsonReaderException )
      {
        return new KindResponse { StatusCode = HttpStatusCode.NoContent };
      }
      catch ( Exception )
      {
        return new KindResponse { StatusCode = HttpStatusCode.NoContent };
      }
      return new KindResponse { StatusCode = HttpStatusCode.NoContent };
    }

    public static async Task<SearchResponse> Search( string query )
    {
      try
      {
        // A null query is sent as an empty string, and the text is escaped with
        // Uri.EscapeDataString before it is added to the query string.
        HttpResponseMessage response = await GetAsync(
          GMusicAppModel.GoogleMusicApiUrl, "query?tier=fr&dv=0&hl=en_US&q=" + Uri.EscapeDataString( query ?? "" ) + "&ct=1,2,3,4", isSetHeaderToken : true );
        if ( response.StatusCode == HttpStatusCode.OK )
        {
          string jsonString = await response.Content.ReadAsStringAsync();
          SearchResponse searchResponse = JsonConvert.DeserializeObject<SearchResponse>( jsonString );
          return searchResponse;
        }
        else if ( response.StatusCode == HttpStatusCode.NotFound )
        {
          return new SearchResponse();
        }
      }
      catch ( JsonReaderException )
      {
        return new SearchResponse();
      }
      catch ( Exception )
      {
        return new SearchResponse();
      }
      return new SearchResponse();
    }

    public static async Task<string> CreatePlaylist( string playlistName )
    {
      try
      {
        // Builds a batch that holds exactly one create mutation. For "My Mix" the body is
        // {"mutations":[{"create":{"creationTimestamp":-1,"deleted":false,"lastModifiedTimestamp":0,"name":"My
        // Mix","type":"USER_GENERATED"}}]}.
        var body = new JObject
        {
          ["mutations"] = new JArray
          {
            new JObject
            {
              ["create"] = new JObject
              {
                ["creationTimestamp"] = -1,
                ["deleted"] = false,
                ["lastModifiedTimestamp"] = 0,
                ["name"] = playlistName,
                ["type"] = "USER_GENERATED"
              }
            }
          }
        };
        var reqData = new StringContent(
          body.ToString( Formatting.None ),
          Encoding.UTF8, "application/json" );
        HttpResponseMessage response = await PostAsync(
          GMusicAppModel.GoogleMusicApiUrl, "playlistbatch?tier=fr&dv=0&hl=en_US&alt=json", reqData, isSetHeaderToken : true );
        if ( response.StatusCode == HttpStatusCode.OK )
        {
          string jsonString = await response.Content.ReadAsStringAsync();
          var data = JObject.Parse( jsonString );
          // The new playlist's id is read from the first mutate_response item. A missing path
          // throws, and the catch returns string.Empty, which callers must treat as failure.
          var id = data["mutate_response"][0]["id"].Value<string>();
          return id;
        }
        else if ( response.StatusCode == HttpStatusCode.NotFound )
        {
          return string.Empty;
        }
      }
      catch ( JsonReaderException )
      {
        return string.Empty;
      }
      catch ( Exception )
      {
        return string.Empty;
      }
      return string.Empty;
    }

    public static async Task<string> AddTracksToPlaylist( string playlistId, TrackData[] tracks )
    {
      try
      {
        var result = new JArray();
        // Each track adds one create mutation in array order. Here the values are sent as JSON
        // strings, unlike the numbers and boolean used in CreatePlaylist.
        var storeIds = tracks.Select( x => x.StoreId ).ToList();

        foreach ( var storeId in storeIds )
        {
          var track = new JObject
          {
            ["create"] = new JObject
            {
              ["creationTimestamp"] = "-1",
              ["deleted"] = "false",
              ["lastModifiedTimestamp"] = "0",
              ["playlistId"] = playlistId,
              ["source"] = storeId.IndexOf( 'T' ) == 0 ? "2" : "1",
              ["trackId"] = storeId
            }
          };
          result.Add( track );
        }
        var body = new JObject { ["mutations"] = result };
        var reqData = new StringContent(
          body.ToString( Formatting.None ),
          Encoding.UTF8, "application/json" );
        HttpResponseMessage response = await PostAsync(
          GMusicAppModel.GoogleMusicApiUrl, "plentriesbatch?tier=fr&dv=0&hl=en_US&alt=json", reqData, isSetHeaderToken : true );
        if ( response.StatusCode == HttpStatusCode.OK )
        {
          string jsonString = await response.Content.ReadAsStringAsync();
          var data = JObject.Parse( jsonString );
          // Only the id from the first mutate_response item is returned, even when several tracks
          // were added.
          var id = data["mutate_response"][0]["id"].Value<string>();
          return id;
        }
        else if ( response.StatusCode == HttpStatusCode.NotFound )
        {
          return string.Empty;
        }
      }
      catch ( JsonReaderException )
      {
        return string.Empty;
      }
      catch ( Exception )
      {
        return string.Empty;
      }
      return string.Empty;
    }

    public static async Task<List<PlaylistSharedEntry>> GetSharePlaylistContents( List<string> shareTokens )
    {
      try
      {
        var result = new JArray();

        foreach ( string token in shareTokens )
        {
          // Each share token becomes its own {"shareToken": token} object inside one "entries"
          // array, so one request covers every shared playlist.
          result.Add( new JObject { ["shareToken"] = token } );
        }
        var body = new JObject { ["entries"] = result };
        var reqData = new StringContent(
          body.ToString( Formatting.None ),
          Encoding.UTF8, "application/json" );
        HttpResponseMessage response = await PostAsync(
          GMusicAppModel.GoogleMusicApiUrl, "plentries/shared?tier=fr&dv=0&hl=en_US", reqData, isSetHeaderToken : true );
        if ( response.StatusCode == HttpStatusCode.OK )
        {
          string jsonString = await response.Content.ReadAsStringAsync();
          PlaylistSharedEntries responsePlaylistsEntries = JsonConvert.DeserializeObject<PlaylistSharedEntries>( jsonString );
          // Callers match the returned entries to playlists by ShareToken, not by position.
          return responsePlaylistsEntries.Entries;
        }
        else if ( response.StatusCode == HttpStatusCode.NotFound )
        {
          // NotFound, every other failure status and every exception give an empty list, which
          // GetPlaylists treats as having no shared tracks.
          return new List<PlaylistSharedEntry>();
        }
      }
      catch ( JsonReaderException )
      {
        return new List<PlaylistSharedEntry>();
      }
      catch ( Exception )
      {
        return new List<PlaylistSharedEntry>();
      }
      return new List<PlaylistSharedEntry>();
    }

    public static async Task<KindResponse> GetPlaylistContents()
    {
      try
      {
        // The playlist-entry feed follows the same POST-and-"items" pattern as GetTracks, with the
        // items read as PlaylistEntryData.
        HttpResponseMessage response = await PostAsync(
          GMusicAppModel.GoogleMusicApiUrl, "plentryfeed?tier=fr&dv=0&hl=en_US", null, isSetHeaderToken : true );
        if ( response.StatusCode == HttpStatusCode.OK )
        {
          string jsonString = await response.Content.ReadAsStringAsync();
          KindResponse responsePlaylistsEntries = JsonConvert.DeserializeObject<KindResponse>( jsonString );
          var playlistEntryData = JObject.Parse( responsePlaylistsEntries.Data.ToString() );
          var playlistEntry = playlistEntryData["items"].ToObject<List<PlaylistEntryData>>();
          responsePlaylistsEntries.StatusCode = HttpStatusCode.OK;
          responsePlaylistsEntries.DataItems = new List<object>( playlistEntry );
          return responsePlaylistsEntries;
        }
        else
        {
          return new KindResponse { StatusCode = response.StatusCode };
        }
      }
      catch ( JsonReaderException )
      {
        return new KindResponse { StatusCode = HttpStatusCode.NoContent };
      }
      catch ( Exception )
      {
        return new KindResponse { StatusCode = HttpStatusCode.NoContent };
      }
      return new KindResponse { StatusCode = HttpStatusCode.NoContent };
    }

    #region Http request

    /// <summary>
    /// Async POST request
    /// </summary>
    /// <param name="url">Google Music uri</param>
    /// <param name="requestEndpoint">Request address</param>
    /// <param name="content">Request content</param>
    /// <param name="isSetHeaderToken">Set access token in the request header?</param>
    private static async Task<HttpResponseMessage> PostAsync( Uri url, string requestEndpoint, HttpContent content, bool isSetHeaderToken = false )
    {
      try
      {
        // A new client is created and disposed on each call. The relative endpoint is resolved
        // against BaseAddress, and the 25-second timeout applies to the whole request.
        using ( var client = new HttpClient { BaseAddress = url, Timeout = TimeSpan.FromSeconds( 25 ) } )
        {
          // The headers go on the client's default headers, which belong only to this per-call
          // client.
          if ( isSetHeaderToken )
          {
            client.DefaultRequestHeaders.Add( "X-Device-ID", GMusicAppModel.AuthCredentials.DeviceId );
            client.DefaultRequestHeaders.Add( "Authorization", "Bearer " + GMusicAppModel.AuthCredentials.AccessToken );
          }
          return await client.PostAsync( requestEndpoint, content );
        }
      }
      catch ( HttpRequestException )
      {
        // Network failures come back as a ServiceUnavailable response with no content. Callers
        // read the content only on OK, so this response is never parsed.
        return new HttpResponseMessage( System.Net.HttpStatusCode.ServiceUnavailable );
      }
      catch ( TaskCanceledException )
      {
        // A timeout shows up as TaskCanceledException and maps to RequestTimeout.
        return new HttpResponseMessage( System.Net.HttpStatusCode.RequestTimeout );
      }
      catch ( Exception )
      {
        // Any other exception also maps to RequestTimeout, including one thrown while adding
        // headers from AuthCredentials.
        return new HttpResponseMessage( System.Net.HttpStatusCode.RequestTimeout );
      }
    }

    /// <summary>
    /// Async GET request
    /// </summary>
    /// <param name="url">Google Music uri</param>
    /// <param name="requestUri">Request address</param>
    /// <param name="isSetHeaderToken">Set access token in the request header?</param>
    private static async Task<HttpResponseMessage> GetAsync( Uri url, string requestUri, bool isSetHeaderToken = false )
    {
      try
      {
        // Works like PostAsync but sends a GET with no body. Each call gets its own client, the
        // same 25-second timeout and the same mapping of exceptions to statuses.
        using ( var client = new HttpClient { BaseAddress = url, Timeout = TimeSpan.FromSeconds( 25 ) } )
        {
          if ( isSetHeaderToken )
          {
            client.DefaultRequestHeaders.Add( "X-Device-ID", GMusicAppModel.AuthCredentials.DeviceId );
            client.DefaultRequestHeaders.Add( "Authorization", "Bearer " + GMusicAppModel.AuthCredentials.AccessToken );
          }
          return await client.GetAsync( requestUri );
        }
      }
      catch ( HttpRequestException )
      {
        return new HttpResponseMessage( System.Net.HttpStatusCode.ServiceUnavailable );
      }
      catch ( TaskCanceledException )
      {
        return new HttpResponseMessage( System.Net.HttpStatusCode.RequestTimeout );
      }
      catch ( Exception )
      {
        return new HttpResponseMessage( System.Net.HttpStatusCode.RequestTimeout );
      }
    }
    #endregion
  }
}
