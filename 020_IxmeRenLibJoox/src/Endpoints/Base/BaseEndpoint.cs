/*
 * Holds the credentials every endpoint shares and builds URLs that carry the wmid and session key
 * as query parameters. Creds is read at each call, so replacing it affects later requests.
 */
using IxmeRen.Lib.Joox.Models;
using IxmeRen.Shared.SharedAbstractions.Extensions;

namespace IxmeRen.Lib.Joox.Endpoints.Base
{
    public class BaseEndpoint
    {
        protected const string SearchUrl = "https://cache.api.joox.com/openjoox/v2/search_type";

        public BaseEndpoint(JooxCreds creds)
        {
            Creds = creds;
        }

        public JooxCreds Creds { get; set; }

        protected string GetUrlWithCreds(string url)
        {
            return url.SetUrlParameter("wmid", Creds.Wmid.ToString())
                .SetUrlParameter("s", Creds.SessionKey);
        }
    }
}
