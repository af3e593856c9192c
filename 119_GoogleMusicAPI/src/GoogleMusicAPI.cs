/*
 * Exposes Google Play Music operations to C# by running the Node.js 'playmusic' module in-process
 * through Edge.js. Each instance method builds a JavaScript snippet with its arguments embedded as
 * quoted literals and passes it to WrapAndRun. WrapAndRun first initializes a PlayMusic client
 * with the stored credentials, then runs the snippet. The JSON string the snippet hands to
 * callback is deserialized into a typed response object. Login is static and calls login directly
 * instead of init.
 */
using EdgeJs;
using GoogleMusicAPI.Objects;
using Newtonsoft.Json;
using System.IO;
using System;
using System.Text;

namespace GoogleMusicAPI
{
    public class GoogleMusicApi
    {
        readonly string _googleAccount;
        readonly string _password;
        /// <summary>
        /// Each constructor sets only its own credentials, so the fields it leaves out stay null
        /// and are still quoted into the init call.
        /// </summary>
        readonly string _masterToken;

        public GoogleMusicApi(string googleAccount, string password)
        {
            _googleAccount = googleAccount;
            _password = password;
        }

        public GoogleMusicApi(string masterToken)
        {
            _masterToken = masterToken;
        }

        private static string Quote(string value)
        {
            // Produces an escaped JavaScript string literal in single quotes, so O'Brien becomes
            // 'O\'Brien' and the embedded value stays one literal.
            return JsonConvert.ToString(value, '\'');
        }

        private string WrapAndRun(string code)
        {
            // Doubled braces emit literal braces in the generated JavaScript. An init error is
            // only logged, and the snippet runs anyway. Result blocks the calling thread until the
            // snippet calls callback.
            return (string)Edge.Func($@"
                return function(data,callback){{
                    var PlayMusic = require('playmusic');
                    var pm = new PlayMusic();
                    pm.init({{email: {Quote(_googleAccount)}, password: {Quote(_password)}, masterToken: {Quote(_masterToken)}}}, function(err) {{
                        if(err) console.error(err);{code}}})}}").Invoke(null).Result;
        }

        private string StringifyArray(string[] array)
        {
            // Builds a JavaScript array literal from quoted items: {"a","b"} gives ['a','b'], and
            // an empty array gives [].
            var response = "[";
            for (var i = 0; i < array.Length; i++)
            {
                response += Quote(array[i]);
                if (i < array.Length - 1) response += ",";
            }
            response += "]";
            return response;
        }

        /// <summary>
        /// Needs no instance or stored credentials. Any exception is caught, and the method then
        /// returns null instead of throwing.
        /// </summary>
        public static LoginResponse Login(string googleAccount, string password)
        {
            try
            {
                return JsonConvert.DeserializeObject<LoginResponse>((string)Edge.Func($@"
                return function(data,callback){{
                    var PlayMusic = require('playmusic');
                    var pm = new PlayMusic();
                    pm.login({{email: {Quote(googleAccount)}, password: {Quote(password)}}}, function(err, data) {{
                        if(err) console.error(err);
                        callback(null,JSON.stringify(data));
                    }})}}").Invoke(null).Result);
            }
            catch (Exception e)
            {
                // The file name holds only the date, so a later failure on the same day overwrites
                // the earlier log in the working directory.
                File.WriteAllText("log" + DateTime.Now.ToLongDateString() + ".txt", e.Message + "stack: " + e.StackTrace, Encoding.Unicode);
                return null;
            }
        }

        public PlaylistMutateResponse AddPlaylist(string name)
        {
            return JsonConvert.DeserializeObject<PlaylistMutateResponse>(WrapAndRun(
                $@"
                pm.addPlayList({Quote(name)}, function(err, data) {{
                    if(err) {{ console.error(err); return callback(err); }}
                    callback(null,JSON.stringify(data));
                }});"));
        }

        public DeletePlaylistResponse DeletePlaylist(string id)
        {
            return JsonConvert.DeserializeObject<DeletePlaylistResponse>(WrapAndRun(
                $@"
                pm.deletePlayList({Quote(id)}, function(err, data) {{
                    if(err) {{ console.error(err); return callback(err); }}
                    callback(null,JSON.stringify(data));
                }});"));
        }

        public GetPlaylistsResponse GetPlaylists()
        {
            return JsonConvert.DeserializeObject<GetPlaylistsResponse>(WrapAndRun(
                $@"
                pm.getPlayLists(function(err, data) {{
                    if(err) {{ console.error(err); return callback(err); }}
                    callback(null,JSON.stringify(data));
                }});"));
        }

        /// <summary>
        /// The song ids go in as one JavaScript array. The before and after entry ids are passed
        /// after the callback argument and default to empty quoted strings.
        /// </summary>
        public PlaylistMutateResponse AddTracksToPlaylist(string[] songId, string playlistId, string entryBeforeClientId = "", string entryAfterClientId = "")
        {
            return JsonConvert.DeserializeObject<PlaylistMutateResponse>(WrapAndRun(
                $@"
                pm.addTrackToPlayList({StringifyArray(songId)}, {Quote(playlistId)}, function(err, data) {{
                    if(err) {{ console.error(err); return callback(err); }}
                    callback(null,JSON.stringify(data));
                }}, {Quote(entryBeforeClientId)},{Quote(entryAfterClientId)});"));
        }

        /// <summary>
        /// The limit is inserted as a bare number, while the page token is quoted. The default
        /// empty token is sent as ''.
        /// </summary>
        public GetPlaylistEntriesResponse GetPlaylistEntries(int limit = 1000, string nextPageToken = "")
        {
            return JsonConvert.DeserializeObject<GetPlaylistEntriesResponse>(WrapAndRun(
                $@"
                pm.getPlayListEntries({{ 'limit':{limit}, 'nextPageToken' : {Quote(nextPageToken)}}}, function(err, data) {{
                    if(err) {{ console.error(err); return callback(err); }}
                    callback(null,JSON.stringify(data));
                }});"));
        }

        /// <summary>
        /// maxResults is emitted unquoted as the second argument, between the query string and the
        /// callback.
        /// </summary>
        public SearchEntry Search(string search, int maxResults = 5)
        {
            return JsonConvert.DeserializeObject<SearchEntry>(WrapAndRun(
                $@"
                pm.search({Quote(search)}, {maxResults}, function(err, data) {{
                    if(err) {{ console.error(err); return callback(err); }}
                    callback(null,JSON.stringify(data));
                }});"));
        }
    }
}
