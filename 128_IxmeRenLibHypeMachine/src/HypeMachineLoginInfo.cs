/*
 * Builds the Hype Machine login form: four posted fields, including the given login name and
 * password, sent to the site's user action URL.
 */
using System.Collections.Specialized;

namespace IxmeRen.Lib.HypeMachine
{
    public class HypeMachineLoginInfo : LoginInfo
    {
        public HypeMachineLoginInfo(string login, string password)
        {
            LoginValues = new NameValueCollection()
            {
                {"act", "login"},
                {"session", "YOUR_SESSION_ID"},
                {"login_name", login},
                {"login_pass", password}
            };

            LoginUrl = "https://hypem.com/inc/user_action";
        }
    }
}
