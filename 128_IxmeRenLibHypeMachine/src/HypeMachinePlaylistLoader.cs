/*
 * Downloads a playlist page and parses its songs, using a new client on each call. One overload
 * logs in first, so the page is fetched with that session's cookies.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Lib.HypeMachine
{
    public class HypeMachinePlaylistLoader
    {
        string _login;
        string _password;

        public HypeMachinePlaylistLoader()
        {
        }

        public HypeMachinePlaylistLoader(string login, string password)
        {
            _login = login;
            _password = password;
        }

        public async Task<List<SongRecordSimple>> LoadPage(string pageUrl)
        {
            var _clientEx = new WebClientEx();
            // Task.Run moves the blocking downloads off the caller's thread.
            return await Task<List<SongRecordSimple>>.Run(() => _clientEx.GetSongsFromPage(pageUrl
                , new HypeMachinePlaylistParser {WebClient = _clientEx})
            );
        }

        public async Task<List<SongRecordSimple>> LoadPage(string pageUrl, string login, string password)
        {
            var _clientEx = new WebClientEx();
            // Auth runs synchronously before the task starts. Its cookies stay in this client,
            // which the parser also uses for track pages.
            _clientEx.Auth(new HypeMachineLoginInfo(login, password));

            return await Task<List<SongRecordSimple>>.Run(() => _clientEx.GetSongsFromPage(pageUrl
                , new HypeMachinePlaylistParser {WebClient = _clientEx})
            );
        }
    }
}
