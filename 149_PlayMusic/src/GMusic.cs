/*
 * Wraps the HTTP layer with result objects that callers can display. Authorize and RefreshToken
 * exchange credentials through HttpService and then call SetDeviceId, which stores the device id
 * in the same shared GMusicAppModel.AuthCredentials object that holds the tokens. The Get methods
 * turn each HttpService status into a message paired with a typed list. GetPlaylists also calls
 * GetContents and HttpService.GetSharePlaylistContents to fill each playlist's Tracks before
 * returning.
 */
using PlayMusic.Additional;
using PlayMusic.Models;
using PlayMusic.Models.ResponseData;
using PlayMusic.Models.ResponseModel;
using PlayMusic.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace PlayMusic
{
  public class GMusic
  {
    /// <summary>
    /// Return a value identifying whether the authorization was successful.
    /// For the second usage issue code only (on the completion of OAuth)
    /// </summary>
    public static async Task<bool> Authorize( string code )
    {
      // The code is stored globally before the exchange, so it stays set even when the exchange
      // fails.
      GMusicAppModel.OAuthCode = code;
      // SetDeviceId runs only after a successful exchange, so a failed authorization leaves the
      // device id unchanged.
      if ( !await HttpService.PerformCredentials( code ) )
        return false;
      SetDeviceId();
      return true;
    }

    /// <summary>
    /// Return a value identifying whether the token refresh was successful.
    /// </summary>
    public static async Task<bool> RefreshToken()
    {
      // The empty first argument makes PerformCredentials use the refresh_token grant, and the
      // form takes its token from GMusicAppModel.AuthCredentials.
      if ( !await HttpService.PerformCredentials( "", GMusicAppModel.AuthCredentials.RefreshToken ) )
        return false;
      SetDeviceId();
      return true;
    }

    /// <summary>
    /// Uses the first network interface that is up and has a physical address as the device id, which every authorized request
    /// then sends as X-Device-ID.
    /// </summary>
    public static void SetDeviceId()
    {
      // Assign Android device ID
      string androidId =
        ( from nic in NetworkInterface.GetAllNetworkInterfaces()
          where nic.OperationalStatus == OperationalStatus.Up
                && nic.GetPhysicalAddress().GetAddressBytes().Length > 0
          select nic.GetPhysicalAddress().ToString() ).FirstOrDefault();
      // No interface with an address is up, so any existing device id is kept as it is.
      if ( androidId == null ) return;
      // PhysicalAddress.ToString gives bare hex digits without separators, so this branch is the
      // usual one; the result of Utils.CreateMacString then has its last character dropped.
      if ( !androidId.Contains( ':' ) )
      {
        androidId = Utils.CreateMacString( androidId );
        androidId = androidId.Remove( androidId.Length - 1 );
      }

      // Creates the credentials holder when nothing has created it yet, so the device id has
      // somewhere to live.
      if ( GMusicAppModel.AuthCredentials == null )
        GMusicAppModel.AuthCredentials = new AuthResponse();
      GMusicAppModel.AuthCredentials.DeviceId = androidId;
    }

    /// <summary>
    /// Return a response list tracks, and a string identifying the answer.
    /// </summary>
    public static async Task<KeyValuePair<string, List<TrackData>>> GetTracks()
    {
      string responseText = "";
      List<TrackData> responseTracks = new List<TrackData>();

      KindResponse responseData = await HttpService.GetTracks();
      // Maps each status to a message. OK and NoContent read "Success!", NotFound reads "Tracks
      // not found", and any other status, such as the synthetic ServiceUnavailable or
      // RequestTimeout, reads as a connection error.
      if ( responseData.StatusCode == HttpStatusCode.OK )
      {
        responseText = "Success!";
        if ( responseData.Data == null )
        {
          responseTracks = new List<TrackData>();
        }
        else
        {
          // HttpService fills DataItems from a List<TrackData>, so each "as" cast gets back the
          // original object.
          responseTracks = new List<TrackData>( responseData.DataItems.Select( x => x as TrackData ) );
        }
      }
      else if ( responseData.StatusCode == HttpStatusCode.NotFound )
      {
        responseText = "Error! Tracks not found";
      }
      else if ( responseData.StatusCode == HttpStatusCode.NoContent )
      {
        responseText = "Success!";
      }
      else
      {
        responseText = "Error! Server connection error";
      }
      return new KeyValuePair<string, List<TrackData>>( responseText, responseTracks );
    }

    /// <summary>
    /// Return a response list tracks, and a string identifying the answer.
    /// </summary>
    public static async Task<KeyValuePair<string, List<PlaylistEntryData>>> GetContents()
    {
      string responseText = "";
      List<PlaylistEntryData> responseTracks = new List<PlaylistEntryData>();

      KindResponse responseData = await HttpService.GetPlaylistContents();
      if ( responseData.StatusCode == HttpStatusCode.OK )
      {
        responseText = "Success!";
        if ( responseData.Data == null )
        {
          responseTracks = new List<PlaylistEntryData>();
        }
        else
        {
          responseTracks = new List<PlaylistEntryData>( responseData.DataItems.Select( x => x as PlaylistEntryData ) );
          // Copies each entry's TrackId onto its embedded track as NId; entries without a Track
          // are skipped.
          foreach ( PlaylistEntryData playlist in responseTracks )
            if ( playlist.Track != null ) playlist.Track.NId = playlist.TrackId;
        }
      }
      else if ( responseData.StatusCode == HttpStatusCode.NotFound )
      {
        responseText = "Error! Playlists not found";
      }
      else if ( responseData.StatusCode == HttpStatusCode.NoContent )
      {
        responseText = "Success!";
      }
      else
      {
        responseText = "Error! Server connection error";
      }
      return new KeyValuePair<string, List<PlaylistEntryData>>( responseText, responseTracks );
    }

    /// <summary>
    /// Return a response list playlists, and a string identifying the answer.
    /// </summary>
    public static async Task<KeyValuePair<string, List<PlaylistData>>> GetPlaylists()
    {
      string responseText = "";
      List<PlaylistData> responsePlaylists = new List<PlaylistData>();

      KindResponse responseData = await HttpService.GetPlaylists();
      if ( responseData.StatusCode == HttpStatusCode.OK )
      {
        responseText = "Success!";
        if ( responseData.Data == null )
        {
          responsePlaylists = new List<PlaylistData>();
        }
        else
        {
          responsePlaylists = new List<PlaylistData>( responseData.DataItems.Select( x => x as PlaylistData ) );

          var sharedTokens = new List<string>();

          // Every playlist entry is fetched once up front and then matched to playlists by
          // PlaylistId. If this fetch fails, the list is empty and non-shared playlists get no
          // tracks.
          var contents = await GetContents();

          foreach ( PlaylistData playlist in responsePlaylists )
          {
            // Shared playlists take no tracks from the entry feed. Their tokens are collected
            // without duplicates, so two playlists with the same token send that token only once.
            if ( playlist.Type == "SHARED" )
            {
              if ( !sharedTokens.Contains( playlist.ShareToken ) )
              {
                sharedTokens.Add( playlist.ShareToken );
              }
              continue;
            }

            // Adds an entry's track only when no track already in the playlist has the entry's Id
            // and the entry carries a Track.
            foreach ( PlaylistEntryData content in contents.Value )
              if ( content.PlaylistId == playlist.Id )
                if ( playlist.Tracks.Count == 0 || playlist.Tracks.All( x => x.Id != content.Id ) )
                  if ( content.Track != null )
                    playlist.Tracks.Add( content.Track );
          }
          if ( sharedTokens.Count > 0 )
          {
            // One batch request fetches the entries for all collected share tokens.
            var sharedTracks = await HttpService.GetSharePlaylistContents( sharedTokens );

            if ( sharedTracks != null && sharedTracks.Count > 0 )
            {
              foreach ( PlaylistData playlist in responsePlaylists )
              {
                foreach ( PlaylistSharedEntry sharedTrack in sharedTracks )
                {
                  // The first shared entry whose token matches replaces the playlist's Tracks
                  // outright. With the single token from the example above, both playlists receive
                  // the same track list.
                  if ( sharedTrack.ShareToken == playlist.ShareToken )
                  {
                    playlist.Tracks = sharedTrack.PlaylistEntry.Select( x => x.Track ).ToList();
                    break;
                  }
                }
              }
            }
          }
        }
      }
      else if ( responseData.StatusCode == HttpStatusCode.NotFound )
      {
        responseText = "Error! Playlists not found";
      }
      else if ( responseData.StatusCode == HttpStatusCode.NoContent )
      {
        responseText = "Success!";
      }
      else
      {
        responseText = "Error! Server connection error";
      }
      return new KeyValuePair<string, List<PlaylistData>>( responseText, responsePlaylists );
    }
  }
}
