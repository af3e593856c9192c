/*
 * Extends WebClient with one cookie container shared by all its HTTP requests, so a login posted
 * through Auth keeps its session for later page downloads. GetSongsFromPage passes those
 * downloaded pages to a parser.
 */
using System.Collections.Generic;
using System.Net;

namespace IxmeRen.Lib.HypeMachine
{
    /// <summary>
    /// Клиент для доступа к Hype Machine
    /// </summary>
    public class WebClientEx : WebClient
    {
        public CookieContainer CookieContainer { get; private set; }

        /// <summary>
        /// Авторизация в HM
        /// </summary>
        /// <param name="loginInfo"></param>
        /// <returns></returns>
        public bool Auth(LoginInfo loginInfo)
        {
            // The result is always true; HTTP errors surface only as exceptions thrown by
            // UploadValues.
            UploadValues(loginInfo.LoginUrl, loginInfo.LoginValues);
            return true;
        }

        /// <summary>
        /// Получить список песен
        /// </summary>
        /// <param name="pageAddress"></param>
        /// <param name="parser"></param>
        /// <returns></returns>
        public List<SongRecordSimple> GetSongsFromPage(string pageAddress, PlaylistParser parser)
        {
            var pageString = DownloadString(pageAddress);
            var songs = parser.Parce(pageString);
            return songs;
        }

        public WebClientEx()
        {
            // The container is created once per client, so separate clients never share a session.
            CookieContainer = new CookieContainer();
        }

        protected override WebRequest GetWebRequest(System.Uri address)
        {
            var request = base.GetWebRequest(address);
            // Only HTTP requests get the shared container; other schemes pass through unchanged.
            if (request is HttpWebRequest)
                (request as HttpWebRequest).CookieContainer = this.CookieContainer;

            return request;
        }
    }
}
